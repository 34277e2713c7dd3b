/*
 * Event data for the end of a send-all run, carrying a completion state and a text message.
 */
using System;

namespace Melvito.Baihe.Jiaoyou.BLL.GroupSend
{
    public class SendAllCompletedEventArgs : EventArgs 
    {
        public SendAllCompletedState SendAllCompletedState;
        public string Message;
        public SendAllCompletedEventArgs(SendAllCompletedState state, string message)
        {
            SendAllCompletedState = state;
            Message = message;
        }
    }
}
