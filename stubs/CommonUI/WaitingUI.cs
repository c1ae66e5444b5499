// Stands in for the maker's CommonUI library: the waiting window, of which GameAlertManager takes only the time-out delegate type.
namespace CommonUI
{
    public class WaitingUI
    {
        public delegate void TimesUpEvent();
    }
}
