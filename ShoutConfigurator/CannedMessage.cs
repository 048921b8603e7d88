/*
 * Holds one predefined message in public fields, with the constructor's id stored in Code.
 */
namespace ShoutConfigurator
{
    public class CannedMessage
    {
        public int Code;
        public string Title;
        public string Message;

        public CannedMessage(int id, string title, string message)
        {
            Code = id;
            Title = title;
            Message = message;
        }
    }
}
