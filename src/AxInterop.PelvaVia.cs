/*
 * Wraps an ActiveX well-log control so a Windows Forms program can handle its events as ordinary
 * .NET events. When the control starts, AxQuareDex connects an AxQuareDexEventMulticaster to the
 * control's event source. Each call the control makes on that sink is packed into an
 * event-argument object and passed to the matching Raise method on the host. The Raise method then
 * invokes any subscribed handlers. For PointChange and KeyUp, the handlers' edits to the argument
 * object are copied back to the control through ref parameters.
 */
namespace AxPelvaVia
{
    using System.Runtime.InteropServices;


    /// <summary>
    /// Holds the one argument of the CurveSelected callback, which reaches handlers unchanged as an
    /// untyped object.
    /// </summary>
    public class _DBYLogEvents_CurveSelectedEvent
    {
        public object curve;

        public _DBYLogEvents_CurveSelectedEvent(object curve)
        {
            this.curve = curve;
        }
    }

    /// <summary>
    /// Fields are public and writable so handlers can change them, but the multicaster reads back
    /// only cancel after the handlers return.
    /// </summary>
    public class _DBYLogEvents_PointChangeEvent
    {
        public object curve;
        public double oldValue;
        public double newValue;
        public int index;
        /// <summary>
        /// This is the only field whose value goes back to the control; edits to the other fields
        /// are discarded.
        /// </summary>
        public short cancel;

        public _DBYLogEvents_PointChangeEvent(object curve, double oldValue, double newValue, int index, short cancel)
        {
            this.curve = curve;
            this.oldValue = oldValue;
            this.newValue = newValue;
            this.index = index;
            this.cancel = cancel;
        }
    }

    public class _DBYLogEvents_CurveSettingChangedEvent
    {
        public object curveSetting;

        public _DBYLogEvents_CurveSettingChangedEvent(object curveSetting)
        {
            this.curveSetting = curveSetting;
        }
    }

    /// <summary>
    /// Carries the zone name, start position and total depth exactly as the control reports them.
    /// </summary>
    public class _DBYLogEvents_ZoneChangedEvent
    {
        public string strZoneName;
        public double startPosition;
        public double totalDepth;

        public _DBYLogEvents_ZoneChangedEvent(string strZoneName, double startPosition, double totalDepth)
        {
            this.strZoneName = strZoneName;
            this.startPosition = startPosition;
            this.totalDepth = totalDepth;
        }
    }

    public class _DBYLogEvents_CursorMoveEvent
    {
        public string strCurveName;
        public double depth;
        public double value;

        public _DBYLogEvents_CursorMoveEvent(string strCurveName, double depth, double value)
        {
            this.strCurveName = strCurveName;
            this.depth = depth;
            this.value = value;
        }
    }

    /// <summary>
    /// After the handlers run, the multicaster copies keyCode back to the control; edits to shift
    /// are not returned.
    /// </summary>
    public class _DBYLogEvents_KeyUpEvent
    {
        public short keyCode;
        public short shift;

        public _DBYLogEvents_KeyUpEvent(short keyCode, short shift)
        {
            this.keyCode = keyCode;
            this.shift = shift;
        }

    }

    /// <summary>
    /// With ClassInterfaceType.None, COM reaches this object only through the implemented
    /// _DBYLogEvents interface.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    public class AxQuareDexEventMulticaster : PelvaVia._DBYLogEvents
    {
        /// <summary>
        /// Target of every forwarded call; each event is raised with this host as sender, not with
        /// the multicaster.
        /// </summary>
        private AxQuareDex parent;

        public AxQuareDexEventMulticaster(AxQuareDex parent)
        {
            this.parent = parent;
        }

        public virtual void CurveSelected(object curve)
        {
            _DBYLogEvents_CurveSelectedEvent e = new _DBYLogEvents_CurveSelectedEvent(curve);
            parent.RaiseOnCurveSelected(parent, e);
        }

        /// <summary>
        /// For example, the control calls with cancel 0, a handler sets e.cancel to 1, and the line
        /// after the raise writes 1 into the ref argument, so the control receives 1.
        /// </summary>
        public virtual void PointChange(object curve, double oldValue, double newValue, int index, ref short cancel)
        {
            _DBYLogEvents_PointChangeEvent e = new _DBYLogEvents_PointChangeEvent(curve, oldValue, newValue, index, cancel);
            parent.RaiseOnPointChange(parent, e);
            cancel = e.cancel;
        }

        public virtual void CurveSettingChanged(object curveSetting)
        {
            _DBYLogEvents_CurveSettingChangedEvent e = new _DBYLogEvents_CurveSettingChangedEvent(curveSetting);
            parent.RaiseOnCurveSettingChanged(parent, e);
        }

        public virtual void ZoneChanged(string strZoneName, double startPosition, double totalDepth)
        {
            _DBYLogEvents_ZoneChangedEvent e = new _DBYLogEvents_ZoneChangedEvent(strZoneName, startPosition, totalDepth);
            parent.RaiseOnZoneChanged(parent, e);
        }

        public virtual void CursorMove(string strCurveName, double depth, double value)
        {
            _DBYLogEvents_CursorMoveEvent e = new _DBYLogEvents_CursorMoveEvent(strCurveName, depth, value);
            parent.RaiseOnCursorMove(parent, e);
        }

        /// <summary>
        /// Works like PointChange, except that keyCode is the round-tripped value.
        /// </summary>
        public virtual void KeyUp(ref short keyCode, short shift)
        {
            _DBYLogEvents_KeyUpEvent e = new _DBYLogEvents_KeyUpEvent(keyCode, shift);
            parent.RaiseOnKeyUpEvent(parent, e);
            keyCode = e.keyCode;
        }
    }

    /// <summary>
    /// Windows Forms host of the well-log ActiveX control. It raises the control's events with
    /// itself as sender.
    /// </summary>
    public class AxQuareDex : System.Windows.Forms.AxHost
    {
        /// <summary>
        /// Set by CreateSink and used by DetachSink to close the same connection.
        /// </summary>
        private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;

        /// <summary>
        /// The all-zero class id is a placeholder for the registered control's class id.
        /// </summary>
        public AxQuareDex() :
                base("00000000-0000-0000-0000-000000000000")
        {
        }

        public event _DBYLogEvents_CurveSelectedEventHandler CurveSelected;

        public event _DBYLogEvents_PointChangeEventHandler PointChange;

        public event _DBYLogEvents_CurveSettingChangedEventHandler CurveSettingChanged;

        public event _DBYLogEvents_ZoneChangedEventHandler ZoneChanged;

        public event _DBYLogEvents_CursorMoveEventHandler CursorMove;

        /// <summary>
        /// Named KeyUpEvent rather than KeyUp, which avoids clashing with the KeyUp event this
        /// class already inherits from Control.
        /// </summary>
        public event _DBYLogEvents_KeyUpEventHandler KeyUpEvent;

        /// <summary>
        /// Called by AxHost when the control is created: connects the multicaster to the
        /// control's event source.
        /// </summary>
        protected override void CreateSink()
        {
            AxQuareDexEventMulticaster eventMulticaster = new AxQuareDexEventMulticaster(this);
            // GetOcx returns the running control, and the cookie registers the multicaster with
            // the connection point for the _DBYLogEvents interface.
            this.cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(this.GetOcx(), eventMulticaster, typeof(PelvaVia._DBYLogEvents));
        }

        protected override void DetachSink()
        {
            // Uses the cookie stored by CreateSink, so it depends on CreateSink having run first.
            this.cookie.Disconnect();
        }

        internal void RaiseOnCurveSelected(object sender, _DBYLogEvents_CurveSelectedEvent e)
        {
            // With no subscribers the event field is null and the callback is ignored; the same
            // pattern holds in each Raise method below.
            if (this.CurveSelected != null)
            {
                this.CurveSelected(sender, e);
            }
        }

        internal void RaiseOnPointChange(object sender, _DBYLogEvents_PointChangeEvent e)
        {
            if (this.PointChange != null)
            {
                this.PointChange(sender, e);
            }
        }

        internal void RaiseOnCurveSettingChanged(object sender, _DBYLogEvents_CurveSettingChangedEvent e)
        {
            if (this.CurveSettingChanged != null)
            {
                this.CurveSettingChanged(sender, e);
            }
        }

        internal void RaiseOnZoneChanged(object sender, _DBYLogEvents_ZoneChangedEvent e)
        {
            if (this.ZoneChanged != null)
            {
                this.ZoneChanged(sender, e);
            }
        }

        internal void RaiseOnCursorMove(object sender, _DBYLogEvents_CursorMoveEvent e)
        {
            if (this.CursorMove != null)
            {
                this.CursorMove(sender, e);
            }
        }

        internal void RaiseOnKeyUpEvent(object sender, _DBYLogEvents_KeyUpEvent e)
        {
            if (this.KeyUpEvent != null)
            {
                this.KeyUpEvent(sender, e);
            }
        }
    }

    /// <summary>
    /// Each of the six delegates takes the host as sender and one of the argument classes above.
    /// </summary>
    public delegate void _DBYLogEvents_CursorMoveEventHandler(object sender, _DBYLogEvents_CursorMoveEvent e);

    public delegate void _DBYLogEvents_CurveSelectedEventHandler(object sender, _DBYLogEvents_CurveSelectedEvent e);

    public delegate void _DBYLogEvents_CurveSettingChangedEventHandler(object sender, _DBYLogEvents_CurveSettingChangedEvent e);

    public delegate void _DBYLogEvents_KeyUpEventHandler(object sender, _DBYLogEvents_KeyUpEvent e);

    public delegate void _DBYLogEvents_PointChangeEventHandler(object sender, _DBYLogEvents_PointChangeEvent e);

    public delegate void _DBYLogEvents_ZoneChangedEventHandler(object sender, _DBYLogEvents_ZoneChangedEvent e);
}
