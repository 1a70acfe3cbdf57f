// Stand-in for the Extended.Wpf.Toolkit package's TimePicker, which the NuGet source here does not serve;
// it holds only what the helpdesk window uses.
using System;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.xceed.com/wpf/xaml/toolkit", "Xceed.Wpf.Toolkit")]

namespace Xceed.Wpf.Toolkit
{
    /// <summary>
    /// A box the user types a time into. A date and time given to Text shows as its time alone, in
    /// the current culture's short time format.
    /// </summary>
    public class TimePicker : TextBox
    {
        public new string Text
        {
            get { return base.Text; }
            set
            {
                DateTime time;
                base.Text = DateTime.TryParse(value, out time) ? time.ToShortTimeString() : value;
            }
        }
    }
}
