namespace VDProLib5
{
    using System;
    using System.Runtime.InteropServices;
    using System.Threading;
    
    internal sealed partial class _DVdrawEvents_EventProvider
    {
        
        // Methods
        /// <summary>
        /// The garbage collector's finalization of a provider that was never disposed.
        /// </summary>
        ~_DVdrawEvents_EventProvider()
        {
            this.ReleaseConnections();
        }
        
        /// <summary>
        /// The finalization work, which Dispose also runs: unadvises every helper still in the list
        /// and releases the connection point, under the same lock as the event accessors. It throws
        /// nothing.
        /// </summary>
        private void ReleaseConnections()
        {
            int count;
            int index;
            _DVdrawEvents_SinkHelper rcw;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if ((this.m_ConnectionPoint != null))
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        rcw = ((_DVdrawEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        this.m_ConnectionPoint.Unadvise(rcw.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(((object)(this.m_ConnectionPoint)));
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
    }
}
