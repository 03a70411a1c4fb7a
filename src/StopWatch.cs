/*
 * Measures wall-clock time between Start and Stop using DateTime.Now. A reading taken while
 * running measures up to now; a reading after Stop measures up to the stop time.
 */
using System;

namespace UtilityClassLibrary
{
    public class StopWatch
    {
        /// <summary>
        /// Before Start both times hold the default DateTime and running is false, so elapsed time
        /// reads zero.
        /// </summary>
        private DateTime startTime;
        private DateTime stopTime;
        private bool running;

        public void Start()
        {
            startTime = DateTime.Now;
            running = true;
        }

        public void Stop()
        {
            stopTime = DateTime.Now;
            running = false;
        }

        /// <summary>
        /// Gives the same span as GetElapsedTimeSecs, but in milliseconds.
        /// </summary>
        public double GetElapsedTimeMS()
        {
            TimeSpan ts;

            if (running)
            {
                ts = DateTime.Now - startTime;
            }
            else
            {
                ts = (stopTime - startTime);
            }
            return (ts.TotalMilliseconds);
        }

        public double GetElapsedTimeSecs()
        {
            TimeSpan ts;

            if (running)
            {
                ts = DateTime.Now - startTime;
            }
            else
            {
                ts = (stopTime - startTime);
            }
            return (ts.TotalSeconds);
        }
    }
}
