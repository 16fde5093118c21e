// Stand-in for TimePicker from the MaterialDesignThemes.Wpf package, which no registry here
// serves. The connector only reads and writes its Text (the daily sync time, e.g. "12:00 AM"),
// so it is a plain text box: Text is the text box's own dependency property, which markup can set
// or bind and the user can edit.
using System.Windows.Controls;

namespace MaterialDesignThemes.Wpf
{
    public class TimePicker : TextBox
    {
    }
}
