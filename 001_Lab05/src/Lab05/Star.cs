using System;

namespace Lab05
{
	internal class Star
	{
	    /// <summary>
	    /// One generator is shared by all stars, so it is seeded once; generators created within
	    /// the same clock tick could give identical sequences.
	    /// </summary>
	    private static Random rnd;
        /// <summary>Stores the centre position of the star (x coordinate)</summary>
        private float x;
        /// <summary>Stores the change in x per time step</summary>
        private float dx;
        /// <summary>Stores the centre position of the star (y coordinate)</summary>
        private float y;
        /// <summary>Stores the change in y per time step</summary>
        private float dy;

        /// <summary>Read only accessor for the property <see cref="x"/></summary>
        public float X
        {
            get { return x; }
        }

        /// <summary>Read only accessor for the property <see cref="y"/></summary>
        public float Y
        {
            get { return y; }
        }

        public Star()
        {
            // Position stays at zero until Start is called.
            x = y = 0.0f;
            if (rnd == null)
            {
                rnd = new Random((int)(DateTime.Now.Ticks));
            }
        }

        public void Start(int startX, int startY)
        {
            x = startX;
            y = startY;

            // Speed ranges from 2 up to just under 10 pixels per step.
            double magnitude = 2.0 + rnd.NextDouble() * 8.0;
            double angle = rnd.NextDouble() * 360.0;
            dx = (float)(magnitude * Math.Cos(angle));
            dy = (float)(magnitude * Math.Sin(angle));
        }

        /// <summary>
        /// One step per timer tick, with the velocity fixed since the last Start.
        /// </summary>
        public void Animate()
        {
            x += dx;
            y += dy;
        }
	}
}
