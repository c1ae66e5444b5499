// Stands in for the maker's CommonUI library: the dialog and waiting-window types whose delegates the game's own AlertDialog and GameAlertManager take.
namespace CommonUI
{
    public class AlertDialog
    {
        public delegate void AlertAction(object param);
    }

    public class WaitingUI
    {
        public delegate void TimesUpEvent();
    }
}
