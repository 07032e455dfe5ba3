namespace Zaltetec.Monitoring.Client
{
    using System;

    /// <summary>
    /// Carries the new state, either Connected or DisConnected, to StateChanged handlers.
    /// </summary>
    public class ConnectionStatesArgs : EventArgs
    {  
        private ConnectionState state;

        public ConnectionStatesArgs(ConnectionState sts)
        {
            this.state = sts;
        }

        public ConnectionState State
        {
            get
            {
                return this.state;
            }

            set
            {
                this.state = value;
            }
        }
    }
}
