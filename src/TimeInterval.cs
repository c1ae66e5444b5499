using System;

/// <summary>
/// Sums the deltas given to Update and reports true each time the sum reaches the interval; the
/// remainder carries over to the next period.
/// </summary>
public class TimeInterval<T> where T : IConvertible
{
    private readonly double mInterval;
    private double mPass;

    public TimeInterval(T interval)
    {
        mInterval = interval.ToDouble(null);
    }

    public bool Update(T delta)
    {
        mPass += delta.ToDouble(null);
        if (mPass >= mInterval)
        {
            mPass -= mInterval;
            return true;
        }
        return false;
    }
}
