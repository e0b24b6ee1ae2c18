/*
 * Animates 200 white dots flying outward from the centre of a fixed-size black window. onLoad
 * creates and launches the stars; a 40 ms timer moves each one, relaunches any that leave the
 * client area and invalidates the form so onPaint redraws them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;

namespace Lab05
{
	public class MainForm : Form
	{
	    private Star[] stars;
	    private System.Timers.Timer timer;
	    private IContainer components;

		public MainForm()
		{
			InitializeComponent();
		}

        private void onLoad(object sender, EventArgs e)
        {
            stars = new Star[200];
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i] = new Star();
                stars[i].Start(this.ClientRectangle.Width / 2, this.ClientRectangle.Height / 2);
            }

            timer = new System.Timers.Timer();
            timer.Interval = 40;
            timer.Elapsed += new ElapsedEventHandler(onTimer);
            // Ticks run on the form's thread, so the stars never change while onPaint draws them.
            timer.SynchronizingObject = this;
            timer.AutoReset = true;
            timer.Start();
        }

	    private void onTimer(object sender, ElapsedEventArgs e)
	    {
	        foreach (Star star in stars)
	        {
	            // A star that has left the client rectangle restarts from the centre with a new
	            // velocity before this step's move.
	            if (star.X > this.ClientRectangle.Width ||
                    star.X < 0.0f ||
                    star.Y > this.ClientRectangle.Height ||
                    star.Y < 0.0f)
	            {
	                star.Start(this.ClientRectangle.Width / 2, this.ClientRectangle.Height / 2);
	            }
	            star.Animate();
	        }
            this.Invalidate();
	    }

	    private void onPaint(object sender, PaintEventArgs e)
	    {
	        Graphics g = e.Graphics;

	        g.FillRectangle(Brushes.Black, e.ClipRectangle);
	        foreach (Star star in stars)
	        {
	            // Each star is a 2x2 square centred on its position, so X-1, Y-1 is its top-left
	            // corner.
	            g.FillRectangle(Brushes.White, star.X - 1, star.Y - 1, 2, 2);
	        }
	    }

	    protected override void Dispose(bool disposing)
	    {
	        if (disposing && (components != null))
	        {
	            components.Dispose();
	        }
	        // The timer is only created in onLoad, so it is null if the form is disposed before
	        // loading.
	        if (disposing && (timer != null))
	        {
	            timer.Dispose();
	        }
	        base.Dispose(disposing);
	    }

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(484, 282);
            this.DoubleBuffered = true;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            Name = "MainForm";
            Text = "Lab05 - Star simulation";
            Load += new EventHandler(onLoad);
            Paint += new PaintEventHandler(onPaint);

            this.ResumeLayout(false);
        }
    }
}
