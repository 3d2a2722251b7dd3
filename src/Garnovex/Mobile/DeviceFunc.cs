using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;

namespace Garnovex.Mobile
{
    public static class DeviceFunc
    {
        private const uint SPI_GETPLATFORMTYPE = 257;
        /// <summary>   
        /// Retrieves or sets the value of one of the system-wide parameters.   
        /// </summary>   
        [DllImport("coredll.dll")]
        static extern bool SystemParametersInfo(uint uiAction, uint uiParam, StringBuilder pvParam, bool fWinIni);
        /// <summary>   
        /// Determines if this is a Pocket PC.   
        /// </summary>   
        /// <returns>True if this is a Pocket PC.</returns>   
        public static bool IsPocketPC()
        {   //获得设备类型。   
            bool bFlag = false;
            StringBuilder SB_Platform = new StringBuilder(255);
            // The buffer holds the 255 characters passed as its size; the return value is
            // ignored, so a failed call leaves the text empty.
            SystemParametersInfo(SPI_GETPLATFORMTYPE, 255, SB_Platform, false);

            // A platform string matching either Windows CE name yields false, and anything else,
            // an empty buffer included, yields true.
            if (SB_Platform.ToString().Trim() == "Microsoft Windows CE" || SB_Platform.ToString().Trim() == "Microsoft SmartPhone from Windows CE")
                bFlag = false;
            else
                bFlag = true;
            return bFlag;
        }
    }

    /// <summary>
    /// Plays a horizontal strip of equal-width frames by copying one slice of Bitmap at a time onto
    /// the control on each timer tick.
    /// </summary>
    public class AnimateCtl : Control
    {
        /// <summary>
        /// image used for animation
        /// </summary>
        private Bitmap m_bitmap = null;
        //number of frames
        private int m_iFrameCount;
        //frame width
        private int m_iFrameWidth;
        //frame height 
        private int m_iFrameHeight;
        //the graphics object where each animation frame will be rendered
        private Graphics m_grp;
        // the current frame
        private int m_iFramePos;
        private int m_iLoopCount;
        private int m_iCurrentLoopCount = 0;
        //timer object used to perfrom the animation in progress the InProgressAnimation method is performed at the specified interval
        private Timer t;

        public Bitmap Bitmap
        {
            get { return m_bitmap; }
            set
            {
                m_bitmap = value;
            }

        }
        public AnimateCtl()
        {
            // Drawing goes through this Graphics created once in the constructor, not through a
            // paint handler, so a frame that gets invalidated is not redrawn until the next tick.
            m_grp = this.CreateGraphics();
            t = new Timer();
            t.Tick += new EventHandler(InProgressAnimation);

        }
        private void InProgressAnimation(object sender, EventArgs e)
        {
            // A LoopCount of -1 loops forever; any other value stops once that many passes through
            // the strip have completed.
            if (m_iLoopCount == -1)
            {
                NextFrame();
                return;
            }
            if (m_iLoopCount == m_iCurrentLoopCount)
            {
                t.Enabled = false;
                return;
            }
            NextFrame();

        }
        /// <summary>
        /// Bitmap must be set before this is called; frWidth must be nonzero, and a 200-pixel-wide
        /// strip with frWidth 50 gives 4 frames.
        /// </summary>
        public void StartAnimation(int frWidth, int DelayInterval, int LoopCount)
        {

            m_iFrameWidth = frWidth;
            m_iLoopCount = LoopCount;
            m_iCurrentLoopCount = 0;
            m_iFramePos = 0;

            // Integer division drops any leftover columns narrower than one frame.
            m_iFrameCount = m_bitmap.Width / m_iFrameWidth;
            m_iFrameHeight = m_bitmap.Height;
            this.Size = new Size(this.m_iFrameWidth, this.m_iFrameHeight);
            t.Interval = DelayInterval;
            t.Enabled = true;

        }
        public void StopAnimation()
        {
            t.Enabled = false;
        }
        private void NextFrame()
        {
            // The loop counter only advances on wrapping back to frame 0, so the first tick shows
            // frame 1 when starting from 0.
            if (m_iFramePos < (m_iFrameCount - 1))
                m_iFramePos++;
            else
            {
                m_iCurrentLoopCount++;
                m_iFramePos = 0;
            }
            DrawFrame(m_iFramePos);
        }
        private void DrawFrame(int framepos)
        {
            // The offset is horizontal: frame 3 at width 50 copies columns 150 to 199.
            int x = framepos * m_iFrameWidth;

            Rectangle r = new Rectangle(x, 0, m_iFrameWidth, m_iFrameHeight);
            m_grp.DrawImage(m_bitmap, 0, 0, r, GraphicsUnit.Pixel);
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                t.Dispose();
                m_grp.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
