/*
 * Tracks one outstanding request until its reply arrives, it times out, or it is disposed. A
 * caller blocks in End on a ManualResetEvent. AddMessage either finishes at once with an ordinary
 * reply or stores numbered BigMessage packets, which Complete() later joins and parses into a
 * response whose type is the request type plus 10000. An optional one-shot timer calls OnTimeout,
 * and ContinuWait pushes it back 15 seconds. Each finishing path stores response, sets the event
 * and raises EndEvent.
 */
using System;
using System.IO;
using System.Threading;

namespace Zaltetec.Monitoring.Client
{
    public class WriteOperation: IDisposable
    {
        /// <summary>
        /// Raised with null EventArgs after the event is set, on a reply, on big-data completion
        /// and on timeout, but not by Dispose; for a timeout it runs on a timer thread.
        /// </summary>
        public event EventHandler EndEvent;

        //该函数定义为timer的回调函数
        private void OnTimeout(object state)
        {
            // Signals the waiter with response still null, so End returns null on timeout; after
            // Dispose the event is gone and there is no waiter left to signal.
            endevent?.Set();
            if (EndEvent != null)
            {
                EndEvent(this, null);
            }
        }
        /// <summary>
        /// Restarts the one-shot timer at 15 seconds from now, whatever timeout was given to the
        /// constructor; once a Complete has disposed the timer, Change throws
        /// ObjectDisposedException.
        /// </summary>
        public void ContinuWait()
        {
            // Does nothing if no timer was made because the timeout was not positive.
            timeoutTimer?.Change(15 * 1000, Timeout.Infinite);
        }
        public void Complete()  //some Big data transfer complete
        {
            timeoutTimer?.Dispose();
            int offset = 0;
            // No BigMessage packet was accepted, so there is nothing to parse and the waiter gets
            // null.
            if (bigdatabuffer == null)
            {
                response = null;
                endevent.Set();
                if (EndEvent != null)
                {
                    EndEvent(this, null);
                }
                return;
            }
            // Expects every packet slot to be filled, as IsTransfercomplete reports; a null slot
            // throws when its length is summed.
            long received = 0;
            for (int i = 0; i < bigdatabuffer.Length; ++i)
            {
                received += bigdatabuffer[i].Length;
            }
            // Rejects a declared size that cannot index a byte array, and packets that add up to
            // more than declared. Fewer bytes than declared are allowed and leave the tail of
            // allBuffer zero, for example 1000 + 1000 + 500 bytes received of 3000 declared.
            if (buffersize > Int32.MaxValue || received > buffersize)
            {
                Log.SingletonLogger.Instance.Error("Big Message size mismatch.");
                response = null;
                endevent.Set();
                if (EndEvent != null)
                {
                    EndEvent(this, null);
                }
                return;
            }
            byte[] allBuffer = new byte[(int)buffersize];
            for (int i = 0; i < bigdatabuffer.Length; ++i)
            {
                System.Buffer.BlockCopy(bigdatabuffer[i], 0, allBuffer, offset, bigdatabuffer[i].Length);
                offset += bigdatabuffer[i].Length;      
            }
            // The reply type is the request header's type plus 10000, so request type 1203 expects
            // reply type 11203; MessageBody must be a MessageBase, or the cast yields null and
            // this line throws.
            ushort respondtype = (ushort)((MessageBody as MessageBase).Header.MsgType + 10000);
            IResponse reply = MessageFactory.CreateMessage(respondtype);
            if (reply == null)
            {
                Log.SingletonLogger.Instance.Error("Some unknown big data.");
                response = reply;
                endevent.Set();
                if (EndEvent != null)
                {
                    EndEvent(this, null);
                }
            }
            else
            {
                MemoryStream stream = new MemoryStream(allBuffer);
                BinaryReader reader = new BinaryReader(stream);
                try
                {
                    // A parse failure is logged and turned into a null response rather than
                    // thrown, so the waiter is still released.
                    reply.Read(reader);
                }
                catch (Exception ex)
                {
                    Log.SingletonLogger.Instance.Error(ex.Message);
                    reply = null;
                }
                stream.Close();
                response = reply;
                endevent.Set();
                if (EndEvent != null)
                {
                    EndEvent(this, null);
                }
            }
        }
        public void Complete(IResponse response)
        {
            timeoutTimer?.Dispose();
            this.response = response;
            endevent.Set();
            if (EndEvent != null)
            {
                EndEvent(this, null);
            }
        }
        /// <summary>
        /// Blocks until a completion path, OnTimeout or Dispose sets the event; response then holds
        /// the reply or null.
        /// </summary>
        public IResponse End()
        {
            if (endevent.WaitOne() == false)
            {
                return null;
            }
            return response;
        }

        private uint requestId;
        public uint RequestId
        {
            get { return requestId; }
            set { requestId = value; }
        }
        private IRequest messageBody;
        public IRequest MessageBody
        {
            get { return messageBody; }
            set { messageBody = value; }
        }
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// True when no big data has started or every packet slot is filled; each slot is checked,
        /// so packets may arrive in any order.
        /// </summary>
        public bool IsTransfercomplete
        {
            get
            {
                bool ret = true;
                if (this.bigdatabuffer != null)
                {
                    for (Int32 i = 0; i < this.bigdatabuffer.Length; ++i)
                    {
                        if (this.bigdatabuffer[i] == null)
                        {
                            ret = false;
                            break;
                        }
                    }
                }
                return ret;
            }
        }
        private void ProcessBigMessage(BigMessage msg)
        {
            // The first accepted packet fixes the slot count and the total size; PacketNum and
            // AllDataSize in later packets are ignored.
            if (this.bigdatabuffer == null)
            {
                if (msg.PacketNum <= 0)
                {
                    Log.SingletonLogger.Instance.Error("Big Message with Zero PacketNum.");
                    return;
                }
                bigdatabuffer = new byte[msg.PacketNum][];
                this.buffersize = msg.AllDataSize;
            }
            Log.SingletonLogger.Instance.Debug("BigMessageIdx = " + msg.PacketIndex);
            long index = msg.PacketIndex;
            if (index < 0 || index >= this.bigdatabuffer.Length)
            {
                Log.SingletonLogger.Instance.Error("Big Message with invalid PacketIndex.");
                return;
            }
            // A repeated index keeps the first copy and drops the new one.
            if (this.bigdatabuffer[index] == null)
            {
                // Copies only DataBuffSize bytes, so a 4096-byte DataBuff with DataBuffSize 1500
                // stores 1500 bytes.
                long size = msg.DataBuffSize;
                if (size < 0 || msg.DataBuff == null || size > msg.DataBuff.Length)
                {
                    Log.SingletonLogger.Instance.Error("Big Message with invalid DataBuffSize.");
                    return;
                }
                bigdatabuffer[index] = new byte[size];
                Buffer.BlockCopy(msg.DataBuff, 0, bigdatabuffer[index], 0, (int)size);
            }
        }
        public void AddMessage(MessageBase msg)
        {
            if (msg is BigMessage)
            {
                ProcessBigMessage(msg as BigMessage);
            }
            else
            {
                Complete(msg as IResponse);
            }
        }
        /// <summary>
        /// Stops the timer, then sets the event before closing it so any End caller waiting is
        /// released.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                timeoutTimer?.Dispose();
                if (endevent != null)
                {
                    endevent.Set();
                    endevent.Close();
                    endevent = null;
                }
            }
        }
        private int timeout = 0;
        private Timer timeoutTimer;
        private ManualResetEvent endevent = new ManualResetEvent(false);
        private byte[][] bigdatabuffer;  //大消息缓冲区
        private uint buffersize = 0;
        private IResponse response;

        public WriteOperation(int timeout, uint requestid, IRequest request)
        {
            // Only a positive, finite timeout starts the timer, and its countdown begins here; 0,
            // negative values and Int32.MaxValue create no timer, so End waits for a reply or
            // Dispose.
            if (timeout > 0 && timeout != Int32.MaxValue)
            {
                this.timeoutTimer = new Timer(OnTimeout, null, timeout, Timeout.Infinite);
                this.timeout = timeout;
            }
            this.messageBody = request;
            this.requestId = requestid;
        }
    }
}
