// Stand-in for what the phone's System.Windows gives ClassModel and ClassItem when they are built
// off the phone: MessageBox.Show(string) writes its text to standard error and answers OK, and the
// namespaces that their using directives name.
namespace System.Windows
{
    public enum MessageBoxResult
    {
        None = 0,
        OK = 1
    }

    public static class MessageBox
    {
        public static MessageBoxResult Show(string messageBoxText)
        {
            Console.Error.WriteLine(messageBoxText);
            return MessageBoxResult.OK;
        }
    }
}

namespace System.Windows.Controls
{
}

namespace Microsoft.Phone.Data.Linq.Mapping
{
}
