// Stand-in for the VectorDraw ActiveX control (AxVDProLib5.AxVDPro), which can't be had here.
// A plain WinForms Control that draws nothing. It is its own connection point container, with one
// connection point for _DVdrawEvents, and keeps the entities it is given in ActiveDocument.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows.Forms;
using VDProLib5;

namespace AxVDProLib5
{
    public class AxVDPro : Control, IConnectionPointContainer
    {
        private readonly EventsConnectionPoint connectionPoint;

        public AxVDPro()
        {
            connectionPoint = new EventsConnectionPoint();
            ActiveDocument = new vdDocument(() => connectionPoint.Raise(sink => sink.AfterAddEntity()));
        }

        public vdDocument ActiveDocument { get; }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (riid != typeof(_DVdrawEvents).GUID)
                throw new COMException("No connection point for " + riid, unchecked((int)0x80040200));
            ppCP = connectionPoint;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();

        /// <summary>The control's one connection point: the sinks advised for _DVdrawEvents, by cookie.</summary>
        private sealed class EventsConnectionPoint : IConnectionPoint
        {
            private readonly SortedDictionary<int, _DVdrawEvents> sinks = new SortedDictionary<int, _DVdrawEvents>();
            private int lastCookie;

            public void Advise(object pUnkSink, out int pdwCookie)
            {
                if (!(pUnkSink is _DVdrawEvents sink))
                    throw new COMException("The sink does not implement _DVdrawEvents", unchecked((int)0x80040202));
                pdwCookie = ++lastCookie;
                sinks.Add(pdwCookie, sink);
            }

            public void Unadvise(int dwCookie)
            {
                if (!sinks.Remove(dwCookie))
                    throw new COMException("No connection for cookie " + dwCookie, unchecked((int)0x80040200));
            }

            public void Raise(Action<_DVdrawEvents> call)
            {
                foreach (var sink in new List<_DVdrawEvents>(sinks.Values))
                    call(sink);
            }

            public void GetConnectionInterface(out Guid pIID) => throw new NotImplementedException();

            public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotImplementedException();

            public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();
        }
    }
}
