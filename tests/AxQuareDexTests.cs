/*
 * Tests that each callback of the event interface, called on a multicaster wrapped around a
 * control, raises the matching event on that control. Every test checks that the sender is the
 * control itself and that the event args carry the callback's arguments. For the two ref
 * parameters, cancel and keyCode, a handler's change to the args must come back to the caller.
 * With no handler attached, the caller's value must stay as passed.
 */
namespace AxPelvaVia.Tests
{
    using Xunit;

    public class AxQuareDexTests
    {
        /// <summary>
        /// xUnit builds a new instance of the test class for each test, so every test gets its own
        /// control with no handlers left over from another test.
        /// </summary>
        private readonly AxQuareDex control = new AxQuareDex();

        /// <summary>
        /// A new multicaster is made on each call; the tests only need it to point at the same
        /// control whose events they subscribe to.
        /// </summary>
        private AxQuareDexEventMulticaster Multicaster()
        {
            return new AxQuareDexEventMulticaster(this.control);
        }

        [Fact]
        public void CurveSelectedReachesHandler()
        {
            object curve = new object();
            object sender = null;
            _DBYLogEvents_CurveSelectedEvent got = null;
            this.control.CurveSelected += (s, e) => { sender = s; got = e; };
            this.Multicaster().CurveSelected(curve);
            Assert.Same(this.control, sender);
            Assert.Same(curve, got.curve);
        }

        [Fact]
        public void PointChangeReachesHandlerAndReturnsItsCancel()
        {
            object curve = new object();
            object sender = null;
            _DBYLogEvents_PointChangeEvent got = null;
            // The handler sets cancel to 1 while the caller passes 0, so the last assertion passes
            // only if the value is copied back from the args after the handler runs.
            this.control.PointChange += (s, e) => { sender = s; got = e; e.cancel = 1; };
            short cancel = 0;
            this.Multicaster().PointChange(curve, 1.5, 2.5, 7, ref cancel);
            Assert.Same(this.control, sender);
            Assert.Same(curve, got.curve);
            Assert.Equal(1.5, got.oldValue);
            Assert.Equal(2.5, got.newValue);
            Assert.Equal(7, got.index);
            Assert.Equal(1, cancel);
        }

        [Fact]
        public void CurveSettingChangedReachesHandler()
        {
            object setting = new object();
            object sender = null;
            _DBYLogEvents_CurveSettingChangedEvent got = null;
            this.control.CurveSettingChanged += (s, e) => { sender = s; got = e; };
            this.Multicaster().CurveSettingChanged(setting);
            Assert.Same(this.control, sender);
            Assert.Same(setting, got.curveSetting);
        }

        [Fact]
        public void ZoneChangedReachesHandler()
        {
            object sender = null;
            _DBYLogEvents_ZoneChangedEvent got = null;
            this.control.ZoneChanged += (s, e) => { sender = s; got = e; };
            this.Multicaster().ZoneChanged("Zone A", 1200.5, 1350.25);
            Assert.Same(this.control, sender);
            Assert.Equal("Zone A", got.strZoneName);
            Assert.Equal(1200.5, got.startPosition);
            Assert.Equal(1350.25, got.totalDepth);
        }

        [Fact]
        public void CursorMoveReachesHandler()
        {
            object sender = null;
            _DBYLogEvents_CursorMoveEvent got = null;
            this.control.CursorMove += (s, e) => { sender = s; got = e; };
            this.Multicaster().CursorMove("GR", 1210.75, 85.5);
            Assert.Same(this.control, sender);
            Assert.Equal("GR", got.strCurveName);
            Assert.Equal(1210.75, got.depth);
            Assert.Equal(85.5, got.value);
        }

        [Fact]
        public void KeyUpReachesHandlerAndReturnsItsKeyCode()
        {
            object sender = null;
            _DBYLogEvents_KeyUpEvent got = null;
            // The control exposes this callback as KeyUpEvent, not KeyUp. The handler turns
            // keyCode 65 into 13, and that 13 must reach the caller's variable.
            this.control.KeyUpEvent += (s, e) => { sender = s; got = e; e.keyCode = 13; };
            short keyCode = 65;
            this.Multicaster().KeyUp(ref keyCode, 1);
            Assert.Same(this.control, sender);
            Assert.Equal(1, got.shift);
            Assert.Equal(13, keyCode);
        }

        [Fact]
        public void CallbacksWithoutHandlersKeepCancelAndKeyCode()
        {
            // A nonzero cancel and keyCode 65 are passed with no handler subscribed. Each callback
            // must run without throwing, even with null objects, and leave both values unchanged.
            AxQuareDexEventMulticaster multicaster = this.Multicaster();
            short cancel = 1;
            short keyCode = 65;
            multicaster.CurveSelected(null);
            multicaster.PointChange(null, 1.5, 2.5, 7, ref cancel);
            multicaster.CurveSettingChanged(null);
            multicaster.ZoneChanged("Zone A", 1200.5, 1350.25);
            multicaster.CursorMove("GR", 1210.75, 85.5);
            multicaster.KeyUp(ref keyCode, 1);
            Assert.Equal(1, cancel);
            Assert.Equal(65, keyCode);
        }
    }
}
