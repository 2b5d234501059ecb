/*
 * A window that plots how often a date occurs, using counts held in EasterCS.tA3 and EasterCS.tA4
 * and drawn as small boxes on a PlotControl. Plot() opens it, and each frequency button first sets
 * EasterCS.startYear and endYear (or keeps the current range), then calls EasterCS.WFreq or
 * EasterCS.OByJFreq to fill those tables before PlotIt redraws. The shared flag Common.plotUp
 * marks an open plot window, and Exit, Escape, closing and the timer each clear it when they
 * dispose the form.
 */
namespace MyNamespace
{
	using System;
	using System.Drawing;
	using System.Drawing.Printing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class PlotForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button buttonAbout;
		private System.Windows.Forms.Button buttonExit;
		private System.Windows.Forms.Button buttonPlot;
		private MyNamespace.PlotControl PlotControlXY;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer timerPlot;
		private System.Windows.Forms.Button buttonWFreq;
		private System.Windows.Forms.Button buttonWFreq7600;
		private System.Windows.Forms.Button buttonWFreqMax;
		private System.Windows.Forms.Button buttonOByJFreq;
		private System.Windows.Forms.Button buttonOByJFreq7600;
		private System.Windows.Forms.Button buttonOByJFreqMax;

		/// <summary>
		/// Set to the primary screen each time Plot() runs.
		/// </summary>
		public static System.Windows.Forms.Screen screen;

       public PlotForm()
        {
            InitializeComponent();

			// This replaces the placeholder title that InitializeComponent sets.
			this.Text = Global.title + " - Plot";
		}
        /*-----------------------------------------------------------*/
        protected override void Dispose( bool disposing )
        {
	        if( disposing )
	        {
		        if (components != null) 
		        {
			        components.Dispose();
                }
            }

            base.Dispose( disposing );
        }
        /*-----------------------------------------------------------*/
        #region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlotForm));
			this.buttonExit = new System.Windows.Forms.Button();
			this.buttonAbout = new System.Windows.Forms.Button();
			this.buttonPlot = new System.Windows.Forms.Button();
			this.timerPlot = new System.Windows.Forms.Timer(this.components);
			this.buttonWFreq = new System.Windows.Forms.Button();
			this.buttonWFreq7600 = new System.Windows.Forms.Button();
			this.buttonWFreqMax = new System.Windows.Forms.Button();
			this.buttonOByJFreq = new System.Windows.Forms.Button();
			this.buttonOByJFreq7600 = new System.Windows.Forms.Button();
			this.buttonOByJFreqMax = new System.Windows.Forms.Button();
			this.PlotControlXY = new MyNamespace.PlotControl();
			this.SuspendLayout();
			// 
			// buttonExit
			// 
			this.buttonExit.BackColor = System.Drawing.SystemColors.Control;
			this.buttonExit.Location = new System.Drawing.Point(918, 739);
			this.buttonExit.Name = "buttonExit";
			this.buttonExit.Size = new System.Drawing.Size(48, 24);
			this.buttonExit.TabIndex = 11;
			this.buttonExit.Text = "Exit";
			this.buttonExit.UseVisualStyleBackColor = false;
			this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
			this.buttonExit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonExit_KeyDown);
			// 
			// buttonAbout
			// 
			this.buttonAbout.BackColor = System.Drawing.SystemColors.Control;
			this.buttonAbout.Location = new System.Drawing.Point(864, 739);
			this.buttonAbout.Name = "buttonAbout";
			this.buttonAbout.Size = new System.Drawing.Size(48, 24);
			this.buttonAbout.TabIndex = 10;
			this.buttonAbout.Text = "About";
			this.buttonAbout.UseVisualStyleBackColor = false;
			this.buttonAbout.Click += new System.EventHandler(this.buttonAbout_Click);
			this.buttonAbout.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonAbout_KeyDown);
			// 
			// buttonPlot
			// 
			this.buttonPlot.BackColor = System.Drawing.SystemColors.Control;
			this.buttonPlot.Location = new System.Drawing.Point(870, 700);
			this.buttonPlot.Name = "buttonPlot";
			this.buttonPlot.Size = new System.Drawing.Size(96, 24);
			this.buttonPlot.TabIndex = 12;
			this.buttonPlot.Text = "Plot";
			this.buttonPlot.UseVisualStyleBackColor = false;
			this.buttonPlot.Click += new System.EventHandler(this.buttonPlot_Click);
			this.buttonPlot.KeyDown += new System.Windows.Forms.KeyEventHandler(this.buttonPlot_KeyDown);
			// 
			// timerPlot
			// 
			this.timerPlot.Enabled = true;
			this.timerPlot.Interval = 500;
			this.timerPlot.Tick += new System.EventHandler(this.timerPlot_Tick);
			// 
			// buttonWFreq
			// 
			this.buttonWFreq.BackColor = System.Drawing.SystemColors.Control;
			this.buttonWFreq.Location = new System.Drawing.Point(234, 700);
			this.buttonWFreq.Name = "buttonWFreq";
			this.buttonWFreq.Size = new System.Drawing.Size(96, 24);
			this.buttonWFreq.TabIndex = 23;
			this.buttonWFreq.Text = "W Frequency";
			this.buttonWFreq.UseVisualStyleBackColor = false;
			this.buttonWFreq.Click += new System.EventHandler(this.buttonWFreq_Click);
			// 
			// buttonWFreq7600
			// 
			this.buttonWFreq7600.BackColor = System.Drawing.SystemColors.Control;
			this.buttonWFreq7600.Location = new System.Drawing.Point(407, 700);
			this.buttonWFreq7600.Name = "buttonWFreq7600";
			this.buttonWFreq7600.Size = new System.Drawing.Size(120, 24);
			this.buttonWFreq7600.TabIndex = 24;
			this.buttonWFreq7600.Text = "W Frequency 7600";
			this.buttonWFreq7600.UseVisualStyleBackColor = false;
			this.buttonWFreq7600.Click += new System.EventHandler(this.buttonWFreq7600_Click);
			// 
			// buttonWFreqMax
			// 
			this.buttonWFreqMax.BackColor = System.Drawing.SystemColors.Control;
			this.buttonWFreqMax.Location = new System.Drawing.Point(589, 700);
			this.buttonWFreqMax.Name = "buttonWFreqMax";
			this.buttonWFreqMax.Size = new System.Drawing.Size(127, 24);
			this.buttonWFreqMax.TabIndex = 25;
			this.buttonWFreqMax.Text = "W Frequency 5700000";
			this.buttonWFreqMax.UseVisualStyleBackColor = false;
			this.buttonWFreqMax.Click += new System.EventHandler(this.buttonWFreqMax_Click);
			// 
			// buttonOByJFreq
			// 
			this.buttonOByJFreq.BackColor = System.Drawing.SystemColors.Control;
			this.buttonOByJFreq.Location = new System.Drawing.Point(234, 739);
			this.buttonOByJFreq.Name = "buttonOByJFreq";
			this.buttonOByJFreq.Size = new System.Drawing.Size(96, 24);
			this.buttonOByJFreq.TabIndex = 26;
			this.buttonOByJFreq.Text = "O By J Freq";
			this.buttonOByJFreq.UseVisualStyleBackColor = false;
			this.buttonOByJFreq.Click += new System.EventHandler(this.buttonOByJFreq_Click);
			// 
			// buttonOByJFreq7600
			// 
			this.buttonOByJFreq7600.BackColor = System.Drawing.SystemColors.Control;
			this.buttonOByJFreq7600.Location = new System.Drawing.Point(407, 739);
			this.buttonOByJFreq7600.Name = "buttonOByJFreq7600";
			this.buttonOByJFreq7600.Size = new System.Drawing.Size(120, 24);
			this.buttonOByJFreq7600.TabIndex = 27;
			this.buttonOByJFreq7600.Text = "O By J Freq 7600";
			this.buttonOByJFreq7600.UseVisualStyleBackColor = false;
			this.buttonOByJFreq7600.Click += new System.EventHandler(this.buttonOByJFreq7600_Click);
			// 
			// buttonOByJFreqMax
			// 
			this.buttonOByJFreqMax.BackColor = System.Drawing.SystemColors.Control;
			this.buttonOByJFreqMax.Location = new System.Drawing.Point(589, 739);
			this.buttonOByJFreqMax.Name = "buttonOByJFreqMax";
			this.buttonOByJFreqMax.Size = new System.Drawing.Size(127, 24);
			this.buttonOByJFreqMax.TabIndex = 28;
			this.buttonOByJFreqMax.Text = "O By J Freq 5700000";
			this.buttonOByJFreqMax.UseVisualStyleBackColor = false;
			this.buttonOByJFreqMax.Click += new System.EventHandler(this.buttonOByJFreqMax_Click);
			// 
			// PlotControlXY
			// 
			this.PlotControlXY.AbsolutePoint = new System.Drawing.Point(-2147483608, -2147483024);
			this.PlotControlXY.BackColor = System.Drawing.SystemColors.Window;
			this.PlotControlXY.ConnectPointsFlag = false;
			this.PlotControlXY.CurrentIndex = 0;
			this.PlotControlXY.LabelX = "";
			this.PlotControlXY.LabelY = "";
			this.PlotControlXY.LineColor = System.Drawing.Color.Blue;
			this.PlotControlXY.Location = new System.Drawing.Point(12, 35);
			this.PlotControlXY.Name = "PlotControlXY";
			this.PlotControlXY.NumberOfPoints = 0;
			this.PlotControlXY.Size = new System.Drawing.Size(968, 659);
			this.PlotControlXY.TabIndex = 22;
			this.PlotControlXY.XOrigin = 0F;
			this.PlotControlXY.XTickValue = 1F;
			this.PlotControlXY.XValue = -2.147484E+09F;
			this.PlotControlXY.YOrigin = 0F;
			this.PlotControlXY.YTickValue = 1F;
			this.PlotControlXY.YValue = -2.147484E+09F;
			this.PlotControlXY.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PlotControlXY_KeyDown);
			// 
			// PlotForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ClientSize = new System.Drawing.Size(992, 775);
			this.Controls.Add(this.buttonOByJFreqMax);
			this.Controls.Add(this.buttonOByJFreq7600);
			this.Controls.Add(this.buttonOByJFreq);
			this.Controls.Add(this.buttonWFreqMax);
			this.Controls.Add(this.buttonWFreq7600);
			this.Controls.Add(this.buttonWFreq);
			this.Controls.Add(this.buttonPlot);
			this.Controls.Add(this.buttonAbout);
			this.Controls.Add(this.buttonExit);
			this.Controls.Add(this.PlotControlXY);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "PlotForm";
			this.Text = "<App.Title> - Run";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.PlotForm_Closing);
			this.ResumeLayout(false);

		}
        #endregion
        /*-----------------------------------------------------------*/

/*==============================================================*/
#region Creation Methods

        [STAThread]
        public void Plot()
        {
          // If Common.plotUp is already set, this new instance is disposed without plotting, so
          // the window that is already open stays the only one.
          if (Common.plotUp)
          {
            Dispose( true );
            return;
          }
          Common.plotUp = true;

          screen = Screen.PrimaryScreen;

          // An empty label means no frequency table has been computed yet, and PlotIt would then
          // return without drawing, so WFreq runs first.
          if (EasterCS.label == "") EasterCS.WFreq();
          PlotIt();

          buttonExit.Focus();
        }
#endregion

/*==============================================================*/
        private void buttonExit_Click(object sender, System.EventArgs e)
        {      
          Common.plotUp = false;
          // Exit also sets Common.abortCalc, which the Escape path in TestExit does not.
          Common.abortCalc = true;
          Dispose( true );
        }
        /*-----------------------------------------------------------*/
        private void buttonAbout_Click(object sender, System.EventArgs e)
        {
          try
          {
             AboutForm objAboutForm= new AboutForm();
             objAboutForm.ShowDialog();
             // A closed modal form is not disposed by itself, so it is disposed whatever it returns.
             objAboutForm.Dispose();
          }
          catch (Exception error)
          {
             System.Console.WriteLine(error.Message);
          }
        }
        /*-----------------------------------------------------------*/
        private void buttonPlot_Click(object sender, System.EventArgs e)
        {
          PlotIt();
        }

        /// <summary>
        /// Finds the largest count, rounds it up to a tidy axis range, and replots every table
        /// entry as a closed box around its value. It returns without changes if no table has been
        /// computed or Common.running is set.
        /// </summary>
        private void PlotIt()
        {
          float date, yMax, yTick;
          int i;
          float calcDate;
          float range;

          if (EasterCS.label == "") return;

          yMax = 0;

          if(Common.running) return;

          // Only entries 21 to 31 of tA3 and 1 to 26 of tA4 are read, giving 37 values.
          i = 21;
          date = 0;
          while(i <= 31 )
          {
            calcDate = EasterCS.tA3[i];
            if(calcDate > yMax) yMax = calcDate;
            i++;
            date++;
          }
          i = 1;
          while(i <= 26 )
          {
            calcDate = EasterCS.tA4[i];
            if(calcDate > yMax) yMax = calcDate;
            i++;
            date++;
          }
          range = yMax;
          // The range is rounded up to a step that grows with its size, and one tick is a
          // twenty-fifth of it: yMax 73 falls in the up-to-100 band, giving 25 * ceil(2.92) = 75
          // and yTick 3. A yMax of 0 gives a range and tick of 0.
          if(range <= 10)          range = (float)(5  *Math.Ceiling(range/5));
          else if(range <= 100)    range = (float)(25 *Math.Ceiling(range/25));
          else if(range <= 1000)   range = (float)(50 *Math.Ceiling(range/50));
          else if(range <= 10000)  range = (float)(500*Math.Ceiling(range/500));
          else if(range <= 100000) range = (float)(5000*Math.Ceiling(range/5000));
          else                     range = (float)(50000*Math.Ceiling((double)range/50000));
          yTick = range/25;

          // Reset clears the previous points before the pen and axes are set again, so a replot
          // does not add to the old curve.
          PlotControlXY.Reset();
          PlotControlXY.NumberOfPens = 1;
          PlotControlXY.AddPen(0, Color.Green, 2);
          
          PlotControlXY.XTickValue = 1;
          PlotControlXY.YTickValue = yTick;
          PlotControlXY.XOrigin = 0;
          PlotControlXY.YOrigin = 0;
          PlotControlXY.LabelX = "Day Number -- 1 = 3/22, 35 = 4/25 -- "
          + EasterCS.label + " -- y Tick mark = "+ yTick + " -- Max y = " + yMax;
          PlotControlXY.LabelY = "    Frequency --          Number of times Easter         falls on this date";

          float y0, y1,dX;

          // Each value becomes six points: its centre, then the corners of a box dX wide on each
          // side and y1 high on each side, then the centre again. This keeps the joined line
          // closed around each value before it moves to the next x.
          dX = .1f;
          // The box height scales with the largest count: a yMax of 214287 gives y1 = 500.
          y1 = 500*yMax/214287f;
          i = 21;
          // x runs from 0 to 10 for the tA3 entries and carries on from 11 to 36 for the tA4
          // entries.
          date = 0;
          while(i <= 31 )
          {
            y0 = EasterCS.tA3[i];
            PlotControlXY.AddPoint(date,y0); 
            PlotControlXY.AddPoint(date+dX,y0 - y1); 
            PlotControlXY.AddPoint(date+dX,y0 + y1);
            PlotControlXY.AddPoint(date-dX,y0 + y1); 
            PlotControlXY.AddPoint(date-dX,y0 - y1);
            PlotControlXY.AddPoint(date,y0); 
            i++;
            date++;
          }
          i = 1;
          while(i <= 26 )
          {
            y0 = EasterCS.tA4[i];
            PlotControlXY.AddPoint(date,y0); 
            PlotControlXY.AddPoint(date+dX,y0 - y1); 
            PlotControlXY.AddPoint(date+dX,y0 + y1);
            PlotControlXY.AddPoint(date-dX,y0 + y1); 
            PlotControlXY.AddPoint(date-dX,y0 - y1);
            PlotControlXY.AddPoint(date,y0); 
            i++;
            date++;
          }

          // With points connected, the line from one box's closing centre point runs into the next
          // box's first point, so the boxes are also linked to each other.
          PlotControlXY.m_bConnectPoints = true;

          PlotControlXY.Invalidate();

          // The run form is told that no calculation is running once the plot is drawn.
          Global.objRunForm.SetNotRunning();
        }

        /*-----------------------------------------------------------*/
        private void timerPlot_Tick(object sender, System.EventArgs e)
        {
          // Every 500 ms the form checks whether the run form is still up; if it is gone, the plot
          // window clears its flag and disposes itself.
          if(!Global.runFormUp)
          {
            Common.plotUp = false;
            Dispose( true );
          }
        }
        /*-----------------------------------------------------------*/
        private void buttonExit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
           TestExit(e);
        }
        /*-----------------------------------------------------------*/
        private void TestExit(System.Windows.Forms.KeyEventArgs e)
        {
           // Is it an Escape key
           if (e.KeyCode == System.Windows.Forms.Keys.Escape)
           {
			   // Exit
			   Common.plotUp = false;
			   // Escape clears Common.plotUp but leaves Common.abortCalc as it is.
			   Dispose( true );
           }
        }
        /*-----------------------------------------------------------*/
        private void buttonAbout_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
           TestExit(e);
        }
        /*-----------------------------------------------------------*/
        private void buttonPlot_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
           TestExit(e);
        }
        /*-----------------------------------------------------------*/
        private void PlotControlXY_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
           TestExit(e);
        }
        /*-----------------------------------------------------------*/
        private void PlotForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
          // Closing through the window frame clears the flag and sets abortCalc, as the Exit
          // button does.
          Common.plotUp = false;
          Common.abortCalc = true;
        }

        /*-----------------------------------------------------------*/
        private void buttonWFreq_Click(object sender, System.EventArgs e)
        {
          WFreq();
        }
        
        private void WFreq()
        {
          EasterCS.WFreq();
          PlotIt();
          buttonExit.Focus();
        }

        /*-----------------------------------------------------------*/
        private void buttonWFreq7600_Click(object sender, System.EventArgs e)
        {
          // 1900 to 9499 inclusive is 7600 years. The run form is reset before the table is
          // recomputed over the new range.
          EasterCS.startYear = 1900;
          EasterCS.endYear = 9499;
          Global.objRunForm.Reset();
          EasterCS.WFreq();
          PlotIt();
          buttonExit.Focus();
        }

        /*-----------------------------------------------------------*/
        private void buttonWFreqMax_Click(object sender, System.EventArgs e)
        {
          EasterCS.startYear = 1900;
          // 1900 to 5701899 inclusive is 5,700,000 years, matching the button text.
          EasterCS.endYear = 5701899;
          Global.objRunForm.Reset();
          EasterCS.WFreq();
          PlotIt();
          buttonExit.Focus();
        }

        /*-----------------------------------------------------------*/
        private void buttonOByJFreq_Click(object sender, System.EventArgs e)
        {
          // Unlike the 7600 and Max buttons, this keeps whatever start and end years are already
          // set and does not reset the run form.
          EasterCS.OByJFreq();
          PlotIt();
          buttonExit.Focus();
        }

        /*-----------------------------------------------------------*/
        private void buttonOByJFreq7600_Click(object sender, System.EventArgs e)
        {
          EasterCS.startYear = 1900;
          EasterCS.endYear = 9499;
          Global.objRunForm.Reset();
          EasterCS.OByJFreq();
          PlotIt();
          buttonExit.Focus();
        }

        /*-----------------------------------------------------------*/
        private void buttonOByJFreqMax_Click(object sender, System.EventArgs e)
        {
          EasterCS.startYear = 1900;
          EasterCS.endYear = 5701899;
          Global.objRunForm.Reset();
          EasterCS.OByJFreq();
          PlotIt();
          buttonExit.Focus();
        }
        /*-----------------------------------------------------------*/
    }
    /*=PlotForm ends ============================================= */
}
