// Stand-in for the CSkin library (CCWin), written from how this project's code calls it.
// SkinAnimator and Animation keep the animation settings the designer writes; the project
// never starts an animation, so controls simply show and hide as usual.

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>The parameters of one animation.</summary>
    public class Animation
    {
        public bool AnimateOnlyDifferences { get; set; }

        public PointF BlindCoeff { get; set; }

        public float LeafCoeff { get; set; }

        public float MaxTime { get; set; }

        public float MinTime { get; set; }

        public PointF MosaicCoeff { get; set; }

        public PointF MosaicShift { get; set; }

        public int MosaicSize { get; set; }

        public Padding Padding { get; set; }

        public float RotateCoeff { get; set; }

        public float RotateLimit { get; set; }

        public PointF ScaleCoeff { get; set; }

        public PointF SlideCoeff { get; set; }

        public float TimeCoeff { get; set; }

        public float TransparencyCoeff { get; set; }
    }

    public class SkinAnimator : Component
    {
        public SkinAnimator(IContainer container)
        {
            container.Add(this);
        }

        public AnimationType AnimationType { get; set; }

        public Animation DefaultAnimation { get; set; }

        public Cursor Cursor { get; set; }

        /// <summary>Decorations are drawn only while animating: with DecorationType.None there is nothing to keep.</summary>
        public void SetDecoration(Control control, DecorationType decoration)
        {
        }
    }
}
