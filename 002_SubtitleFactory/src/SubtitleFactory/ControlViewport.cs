using System.Drawing;
using System.Windows.Forms;

namespace SubtitleFactory
{
    public interface IViewport
    {
        /// <summary>
        /// The point in the control's drawing coordinates.
        /// </summary>
        PointF DeviceToWorldCoord(Point device);
    }

    public class ControlViewport : IViewport
    {
        private readonly Control control;

        public ControlViewport(Control control)
        {
            this.control = control;
        }

        /// <summary>
        /// Drawing starts at the control's display rectangle, which moves with auto-scroll and padding.
        /// </summary>
        public PointF DeviceToWorldCoord(Point device)
        {
            Rectangle display = control.DisplayRectangle;
            return new PointF(device.X - display.X, device.Y - display.Y);
        }
    }
}
