/*
 * A user control that plots points on fixed-pitch axes. AddPoint converts graph values to client
 * pixels at once and stores them, and OnPaint redraws the axes and then the stored pixels. Points
 * can be split into up to five consecutive series, each starting where AddPen recorded the point
 * count. Each series is drawn with its own pen, either as a polyline or as dots. Because
 * conversion happens on add, later changes to origin, tick value or control height move the axes
 * but not the stored points.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace MyNamespace
{
	public class PlotControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The Y axis sits 40 pixels from the left edge and the X axis 35 pixels above the bottom.
		/// Translation and axis drawing both use these margins, and one tick spans kScreenScale
		/// pixels on both axes.
		/// </summary>
		const int kXAxisIndent = 40;
		const int kYAxisIndent = 35;
		public const int kScreenScale = 25;
		public const int kPixelsForX = 925;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private GraphicsPath gpY = new GraphicsPath();
		private System.Drawing.Font GraphFont = new Font("Arial",8F);

		private int m_nCurrentIndex = 0;
		/// <summary>
		/// Holds client pixels plus one spare entry at the end. The constructor and Reset seed
		/// index 0, and AddPoint appends the next spare before writing into the slot at
		/// CurrentIndex. Example: after two AddPoint calls the list has three entries, the points
		/// sit at 0 and 1, and CurrentIndex and NumberOfPoints are 2.
		/// </summary>
		private ArrayList m_points = new ArrayList();
		private ArrayList m_points2 = new ArrayList();
		private float m_ptXOrigin = 0.0f;
		private float m_ptYOrigin = 0.0f;
		private int m_nNumberOfPoints = 0;
		private float m_fXTickValue = 1.0f;
		private float m_fYTickValue = 1.0f;
		private string m_LabelX = "";
		private string m_LabelY = "";
		public bool m_bConnectPoints = false;

		// support for multiple graphs
		private Pen ThePen = new Pen(Color.Blue);

		private Pen [] m_Pens = 
		{
			new Pen(Color.Red,2),
			null, null, null, null
		};

		/// <summary>
		/// Gives the first point index of each possible series. Series n ends where series n+1
		/// starts, and series NumberOfPens-1 ends at NumberOfPoints.
		/// </summary>
		private int [] m_NextGraphStart = {0,0,0,0,0};

		/// <summary>
		/// AddPen and SetPen leave this unchanged, so the caller sets it to the number of series in
		/// use.
		/// </summary>
		public int NumberOfPens = 1;

		public PlotControl()
		{
			// This call is required by the Windows.Forms Designer.
			m_points.Add(new PointI());
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				ThePen.Dispose();
				foreach (Pen pen in m_Pens) if (pen != null) pen.Dispose();
				GraphFont.Dispose();
				gpY.Dispose();
			}
			base.Dispose( disposing );
			
		}

		public Point [] GetGraphPoints(ArrayList points)
		{
			Point [] graphPoints = new Point[points.Count];

			int k=0;

			foreach (PointI p in points) 
			{
				graphPoints[k] = p.ToPoint();
				k++;
			}
			return graphPoints;
		}
		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;
			Pen pen = m_Pens[0];
			Rectangle r = this.ClientRectangle;

			// draw axes
			DrawXAxis(g);
			DrawYAxis(g);

			// draw the curve
			if (m_nNumberOfPoints > 0)
			{
				// all points have entries in the array list. Draw the lines
				// The Y determines P(r). Therefore it can increase when X does not. Drawing
				// points in between is important to avoid distortion. Take the X
				// axis as a being the plot direction.
				// for this reason, there are multiple graphs

				if (m_bConnectPoints && m_nNumberOfPoints > 1)
				{
					// Each series is copied to m_points2 and drawn as its own polyline, so
					// separate series are never joined.
					for (int g_num = 0; g_num < NumberOfPens; g_num++)
					{
						m_points2.Clear();
						int end=0;
						if (g_num < NumberOfPens-1)
							end = m_NextGraphStart[g_num+1];
						else
							end = m_nNumberOfPoints;

						int i=0;
						for (int j=m_NextGraphStart[g_num]; j<end; j++)
						{
							m_points2.Add(m_points[j]);
							i++;
						}

						// An exception from DrawLines, as for a series of fewer than two points,
						// is ignored, and only that series stays undrawn.
						try
						{
							g.DrawLines(m_Pens[g_num],GetGraphPoints(m_points2));
						}
						catch
						{ }
					}
				}
				else
				{
					for (int g_num = 0; g_num < NumberOfPens; g_num++)
					{
						int end=0;
						if (g_num < NumberOfPens-1)
							end = m_NextGraphStart[g_num+1];
						else
							end = m_nNumberOfPoints;

						// An unconnected point is drawn as a line one pixel long with a two-pixel
						// pen, giving a small dot.
						for (int j=m_NextGraphStart[g_num]; j<end; j++)
						{
							m_Pens[g_num].Width = 2;
							g.DrawLine(m_Pens[g_num],
								((PointI)m_points[j]).X,
								((PointI)m_points[j]).Y,
								((PointI)m_points[j]).X+1,
								((PointI)m_points[j]).Y);
						}
					}
				}
			}
		}

		// translate from graph coordinates to client coordinates and back
		int TranslateX(float x)
		{
			int xNew=0;
			// Each term is truncated to int separately. Example: XOrigin 0, XTickValue 1 and x = 2
			// give 0 + 40 + 50 - 0 = 90.
			xNew = this.ClientRectangle.Left + kXAxisIndent +
				(int)(x*kScreenScale/XTickValue) - (int)(XOrigin*kScreenScale/XTickValue);
			return xNew;
		}
		int TranslateY(float y)
		{
			int yNew=0;
			// Y grows upwards, so the offset is subtracted from Bottom. Example: height 120,
			// YOrigin 0, YTickValue 1 and y = 1 give 120 - (25 + 35 - 0) = 60.
			yNew = this.ClientRectangle.Bottom -
				(((int)(y*kScreenScale/YTickValue)) +
				kYAxisIndent - (int)(YOrigin*kScreenScale/YTickValue));
			return yNew;
		}
		float UntranslateX(int x)
		{
			float newX=0.0f;
			// Inverts TranslateX without truncation: pixel 90 gives (90 - 40) * 1 / 25 + 0 = 2.
			newX = (float)(x - this.ClientRectangle.Left - kXAxisIndent) * XTickValue / kScreenScale + XOrigin;
			return newX;
		}
		float UntranslateY(int y)
		{
			float newY=0.0f;
			newY = (float)(this.ClientRectangle.Bottom - (y + kYAxisIndent)) * YTickValue / kScreenScale + YOrigin;
			return newY;
		}

		public float XValue
		{
			// PointI is a class, so writing to p changes the stored entry. CurrentIndex must lie
			// inside the list, or the lookup throws.
			set { PointI p = (PointI)m_points[m_nCurrentIndex];
				p.X =TranslateX(value); }
			get { return UntranslateX(((PointI)m_points[m_nCurrentIndex]).X); }
		}
		public float YValue
		{
			set { PointI p = (PointI)m_points[m_nCurrentIndex];
				p.Y =TranslateY(value); }
			get { return UntranslateY(((PointI)m_points[m_nCurrentIndex]).Y); }
		}
		public Point AbsolutePoint
		{
			set { m_points[m_nCurrentIndex] = new PointI(value); }
			get { return ((PointI)m_points[m_nCurrentIndex]).ToPoint(); }
		}
		public int CurrentIndex
		{
			set { m_nCurrentIndex = value; }
			get { return m_nCurrentIndex; }
		}
		public float XOrigin
		{
			set { m_ptXOrigin = value; Invalidate(); }
			get { return m_ptXOrigin; }
		}
		public float YOrigin
		{
			set { m_ptYOrigin = value; Invalidate(); }
			get { return m_ptYOrigin; }
		}
		public int NumberOfPoints
		{
			set { m_nNumberOfPoints = value; }
			get { return m_nNumberOfPoints; }
		}
		public float XTickValue
		{
			set { m_fXTickValue = value; Invalidate(); }
			get { return m_fXTickValue; }
		}
		public float YTickValue
		{
			set { m_fYTickValue = value; Invalidate(); }
			get { return m_fYTickValue; }
		}
		public string LabelX
		{
			get { return m_LabelX; }
			set { m_LabelX = value; }
		}
		public string LabelY
		{
			get { return m_LabelY; }
			set { m_LabelY = value; }
		}
		public bool ConnectPointsFlag
		{
			get { return m_bConnectPoints; }
			set { m_bConnectPoints = value; }
		}

		/// <summary>
		/// This does not repaint; the control must be invalidated for the new point to appear.
		/// </summary>
		public void AddPoint(float x, float y)
		{
			m_points.Add(new PointI());
			XValue = x;
			YValue = y;
			CurrentIndex += 1;
			NumberOfPoints += 1;
		}

		/// <summary>
		/// Series starts, pens and NumberOfPens keep their values.
		/// </summary>
		public void Reset()
		{
			CurrentIndex = 0;
			NumberOfPoints = 0;
			m_points.Clear(); // delete all the elements
			m_points.Add(new PointI()); // the entry at index 0, as the constructor adds it
		}

		public class PointI
		{
			public int X=0;
			public int Y=0;
			public PointI()
			{}
			public PointI(Point p)
			{
				X = p.X;
				Y = p.Y;
			}
			public PointI(int x, int y)
			{
				X = x;
				Y = y;
			}
			public Point ToPoint()
			{
				return new Point(X,Y);
			}
		}

		// draw axes
		private void DrawXAxis(Graphics g)
		{
			Pen	 thinPen = new Pen(Color.Blue,1);
			Pen	 greyPen = new Pen(Color.DarkSlateGray,1);
			SolidBrush solidBrush = new SolidBrush(Color.Black);
			Font xFont = new Font("Arial",8F);

			using (StringFormat labelFormat = new StringFormat())
				g.DrawString(m_LabelX, GraphFont,Brushes.Blue,new PointF(90, this.ClientRectangle.Bottom-16), labelFormat);

			float fX = XOrigin;
			float fXTemp=0;
			int i = 0;

			// Ticks are placed every 25 pixels up to the right edge. Every fifth tick is longer
			// and labelled with XOrigin plus the tick count times XTickValue, summed step by step.
			// Example: XOrigin 0 and XTickValue 0.5 give labels 0, 2.5 and 5.
			for (int xPosition = kXAxisIndent; 
				xPosition < this.ClientRectangle.Width; 
				xPosition += kScreenScale) 
			{
				int ticHeight = 3;
				if (i % 5 == 0)
				{
					// write numbers
					fXTemp = fX;
					string text = fXTemp.ToString("0.#");
					g.DrawString(text,
						xFont,solidBrush,
						xPosition, this.ClientRectangle.Bottom - 
						kYAxisIndent + (xFont.Height/3)+3); // minus box
					ticHeight = 6;
				}
				// draw tic marks
				g.DrawLine(ThePen, 
					this.ClientRectangle.Left + xPosition, 
					this.ClientRectangle.Bottom - kYAxisIndent- ticHeight+1, 
					this.ClientRectangle.Left + xPosition, 
					this.ClientRectangle.Bottom - kYAxisIndent + ticHeight+1);
				fX += XTickValue;
				i++;
			}

			g.DrawLine(ThePen, 
				this.ClientRectangle.Left + kXAxisIndent, 
				this.ClientRectangle.Bottom - kYAxisIndent+1, 
				this.ClientRectangle.Right, 
				this.ClientRectangle.Bottom - kYAxisIndent+1); //inner axis
		
			// clean up memory
			thinPen.Dispose();
			solidBrush.Dispose();
			greyPen.Dispose();
			xFont.Dispose();
		}

		private void DrawYAxis(Graphics g)
		{
			g.DrawLine(ThePen, 
				this.ClientRectangle.Left +kXAxisIndent, 
				this.ClientRectangle.Top, 
				this.ClientRectangle.Left +kXAxisIndent, 
				this.ClientRectangle.Bottom - kYAxisIndent); // axis

			StringFormat drawFormat = new StringFormat(
				StringFormatFlags.DirectionVertical);
			Pen	 thinPen = new Pen(Color.Blue,1);
			Pen	 greyPen = new Pen(Color.DarkSlateGray,1);
			SolidBrush solidBrush = new SolidBrush(Color.SlateGray);
			Font yFont = new Font("Arial",8F);

			g.DrawString(m_LabelY,GraphFont,Brushes.Blue, 
				new PointF(this.ClientRectangle.Left-2+20, 
				this.ClientRectangle.Top+30), 
				drawFormat);

			float fY = YOrigin;
			float fYTemp = 0;
			// Ticks run upward from the X axis until they pass two pixels above the top. Labels
			// are right-aligned in six characters left of the axis.
			for (int i=0, yPosition = this.ClientRectangle.Height - kYAxisIndent;
				yPosition >= -2; yPosition -= kScreenScale, i++)
			{
				int ticWidth = 3;
				if (i%5 == 0)
				{
					// write numbers
					fYTemp = fY;
					string text = string.Format
						("{0,6:0.#}",fYTemp);
					g.DrawString(text,
						yFont,solidBrush, 
						this.ClientRectangle.Left + kXAxisIndent - yFont.Height-24,
						yPosition); // minus box
					ticWidth = 6;
				}
				// draw tic marks
				g.DrawLine(ThePen,
					this.ClientRectangle.Left + kXAxisIndent - ticWidth, 
					yPosition, 
					this.ClientRectangle.Left + kXAxisIndent + ticWidth, 
					yPosition);
				fY += YTickValue;
			}
			// clean up memory
			thinPen.Dispose();
			solidBrush.Dispose();
			greyPen.Dispose();
			yFont.Dispose();
			drawFormat.Dispose();
		}

		/// <summary>
		/// Gets or sets the color of the line.
		/// </summary>
		/// <value>The color of the line.</value>
		public Color LineColor
		{
			get { return ThePen.Color; }
			// ThePen draws only the axes and ticks; curves use the pens from SetPen and AddPen.
			set 
			{ 
				ThePen.Dispose();
				ThePen = new Pen(value);
				Invalidate();
			}
		}
		/// <summary>
		/// num is 1-based, so pen 1 replaces the pen of series 0.
		/// </summary>
		public void SetPen(int num, Color aColor)
		{
			if (num < 1 || num > NumberOfPens)
				return;
			if (m_Pens[num-1] != null) m_Pens[num-1].Dispose();
			m_Pens[num-1] = new Pen(aColor,2);
		}

		/// <summary>
		/// n is 0-based, and the call records the current point count as the start of series n.
		/// Example: ten points, then AddPen(1, ...), then five more with NumberOfPens 2 give series
		/// 0 as points 0 to 9 and series 1 as 10 to 14.
		/// </summary>
		public void AddPen(int n, Color aColor, float width)
		{
			if (n >= 5)
				return;
			m_NextGraphStart[n] = m_nNumberOfPoints;
			if (m_Pens[n] != null) m_Pens[n].Dispose();
			m_Pens[n] = new Pen(aColor, width);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Name = "PlotControl";
			this.Size = new System.Drawing.Size(128, 120);
			this.SizeChanged += new System.EventHandler(this.PlotControl_SizeChanged);
		}

		private void PlotControl_SizeChanged(object sender, System.EventArgs e)
		{
			// Axis positions depend on the client size, so a resize repaints.
			Invalidate();
		}
	}
}
