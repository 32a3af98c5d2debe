// Stand-in for the event interface of the well-log ActiveX control's interop assembly, which is
// generated from the registered control and can't be had here. Where the control is registered,
// its real Interop.PelvaVia assembly takes this one's place.
namespace PelvaVia
{
    public interface _DBYLogEvents
    {
        void CurveSelected(object curve);

        void PointChange(object curve, double oldValue, double newValue, int index, ref short cancel);

        void CurveSettingChanged(object curveSetting);

        void ZoneChanged(string strZoneName, double startPosition, double totalDepth);

        void CursorMove(string strCurveName, double depth, double value);

        void KeyUp(ref short keyCode, short shift);
    }
}
