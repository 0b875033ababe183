/*
 * Holds elapsed, remaining and predicted times as TimeSpan values set once in the constructor;
 * nothing checks that they agree, for example that elapsed plus remaining equals the prediction.
 */
using System;

namespace Brimeto.Ssi.Interfaces.Utilities.Time
{
    public class TimeEstimate
    {
        public TimeEstimate(TimeSpan elapsed, TimeSpan remaining, TimeSpan predictedDuration)
        {
            Elapsed = elapsed;
            Remaining = remaining;
            PredictedDuration = predictedDuration;
        }

        public TimeSpan Elapsed { get; private set; }

        public TimeSpan Remaining { get; private set; }

        public TimeSpan PredictedDuration { get; private set; }
    }
}
