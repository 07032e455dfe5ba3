/*
 * Event arguments that carry one message, set at construction and replaceable later.
 */
using System;

namespace Zaltetec.Monitoring.Client
{
    public class ReportArgs : EventArgs
    {
        private MessageBase msg;
        public ReportArgs(MessageBase message)
        {
            msg = message;  
        }
        public MessageBase Message
        {
            get { return msg; }
            set { msg = value; }
        }   
    }  
}
