using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Lab05;
using Xunit;

public class MainFormTests
{
	static object Field(MainForm form, string name)
	{
		return typeof(MainForm).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
	}

	// Paints the form as it would be shown and returns the white pixels' distances from the centre.
	static double[] WhiteDistances(MainForm form)
	{
		int cx = form.ClientSize.Width / 2, cy = form.ClientSize.Height / 2;
		using (var bmp = new Bitmap(form.ClientSize.Width, form.ClientSize.Height))
		{
			form.DrawToBitmap(bmp, new Rectangle(Point.Empty, bmp.Size));
			var found = new System.Collections.Generic.List<double>();
			for (int x = 0; x < bmp.Width; x++)
				for (int y = 0; y < bmp.Height; y++)
				{
					int rgb = bmp.GetPixel(x, y).ToArgb() & 0xFFFFFF;
					if (rgb == 0xFFFFFF) found.Add(Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy)));
					else Assert.Equal(0, rgb);
				}
			return found.ToArray();
		}
	}

	[Fact]
	public void Shown_form_starts_200_stars_and_paints_them_streaming_out()
	{
		using (var form = new MainForm())
		{
			form.Show();
			Assert.Equal(200, ((Star[])Field(form, "stars")).Length);
			Assert.True(((System.Timers.Timer)Field(form, "timer")).Enabled);

			Thread.Sleep(400);
			Application.DoEvents();
			double[] white = WhiteDistances(form);
			Assert.NotEmpty(white);
			Assert.Contains(white, d => d > 20);
		}
	}

	[Fact]
	public void Timer_ticks_move_the_stars_only_on_the_forms_thread()
	{
		using (var form = new MainForm())
		{
			form.Show();
			Star star = ((Star[])Field(form, "stars"))[0];
			PointF start = new PointF(star.X, star.Y);

			// While the form's thread is busy no tick may move a star; they wait for the message loop.
			Thread.Sleep(300);
			Assert.Equal(start, new PointF(star.X, star.Y));
			Application.DoEvents();
			Assert.NotEqual(start, new PointF(star.X, star.Y));
		}
	}

	[Fact]
	public void Animate_moves_a_started_star_from_2_to_under_10_pixels()
	{
		var star = new Star();
		for (int i = 0; i < 1000; i++)
		{
			star.Start(242, 141);
			star.Animate();
			double step = Math.Sqrt(Math.Pow(star.X - 242, 2) + Math.Pow(star.Y - 141, 2));
			Assert.InRange(step, 2.0 - 1e-3, 10.0 - 1e-9);
		}
	}

	[Fact]
	public void Timer_tick_restarts_stars_that_left_the_area_at_the_centre()
	{
		using (var form = new MainForm())
		{
			form.Show();
			((System.Timers.Timer)Field(form, "timer")).Stop();
			MethodInfo tick = typeof(MainForm).GetMethod("onTimer", BindingFlags.NonPublic | BindingFlags.Instance);
			Size area = form.ClientSize;
			// By then a star that never restarted would be at least 600 pixels from the centre.
			for (int i = 0; i < 300; i++) tick.Invoke(form, new object[] { null, null });

			foreach (Star star in (Star[])Field(form, "stars"))
			{
				// A star may have left during the last tick; it restarts on the next.
				Assert.InRange(star.X, -10f, area.Width + 10f);
				Assert.InRange(star.Y, -10f, area.Height + 10f);
			}
			Assert.NotEmpty(WhiteDistances(form));
		}
	}
}
