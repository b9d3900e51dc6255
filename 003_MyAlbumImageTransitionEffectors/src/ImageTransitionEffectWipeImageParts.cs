/*
 * Abstract base for wipes that reveal the picture's four quadrants one after another in random
 * order. The constructor sets the step width from either the source or the destination width,
 * divided by a random s_random.Next(2, 12) draw. It also fills transitionSeq with a random
 * ordering of the four parts. Subclasses read transitionSeq in order, with transitionParts as the
 * index of the part being revealed and transitionWidth as its current width.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace MyAlbum.ImageTransitionEffectors
{
    abstract class ImageTransitionEffectWipeImageParts : ImageTransitionEffect
    {
        /// <summary>
        /// The declaration order gives the values 0 to 3, which the sequence generator relies on.
        /// </summary>
        protected enum TransitionPart { TOP_LEFT, TOP_RIGHT, BOTTOM_LEFT, BOTTOM_RIGHT };
        public enum TransitionImageKind { SRC_IMAGE, DST_IMAGE};

        protected const int TOTAL_PARTS = 4;

        protected int WIDTH_INTERVAL = DEFAULT_TRANSITION_WIDTH;
        /// <summary>
        /// Holds each of the four parts exactly once.
        /// </summary>
        protected TransitionPart[] transitionSeq = new TransitionPart[TOTAL_PARTS];
        protected int transitionParts;
        protected int transitionWidth;

        public ImageTransitionEffectWipeImageParts(Rectangle clientRectangle, Image srcImage,
            Image dstImage, TransitionImageKind tranImageKind)
            : base(clientRectangle, srcImage, dstImage, true)
        {
            // Picks which image's width sets the step. If that bitmap is null, the step stays at
            // DEFAULT_TRANSITION_WIDTH.
            Image firstImage = (tranImageKind == TransitionImageKind.SRC_IMAGE ? SrcBitmap : DstBitmap);
            if (firstImage != null)
            {
                WIDTH_INTERVAL = firstImage.Width / s_random.Next(2, 12);
            }
            GenerateTransitionSeqence(transitionSeq);
        }

        /// <summary>
        /// Builds a random ordering by redrawing until it gets a value not picked earlier. For
        /// example, the draws 2, 2, 0, 3, 0, 1 give BOTTOM_LEFT, TOP_LEFT, BOTTOM_RIGHT, TOP_RIGHT.
        /// </summary>
        private void GenerateTransitionSeqence(TransitionPart[] trSeq)
        {
            int[] seqs = new int[TOTAL_PARTS] { -1, -1, -1, -1 };
            for (int i = 0; i < TOTAL_PARTS; i++)
            {
                bool found = true;
                while (found)
                {
                    found = false;
                    int r = s_random.Next(TOTAL_PARTS);
                    // Only slots already filled are compared, so the -1 entries are never matched.
                    for (int j = 0; j < i; j++)
                    {
                        if (seqs[j] == r)
                        {
                            found = true;
                            break;
                        }
                    }
                    if (found == false)
                    {
                        seqs[i] = r;
                        // Maps each number to the part with the same value.
                        switch (r)
                        {
                            case (int)TransitionPart.TOP_LEFT:
                                trSeq[i] = TransitionPart.TOP_LEFT;
                                break;
                            case (int)TransitionPart.TOP_RIGHT:
                                trSeq[i] = TransitionPart.TOP_RIGHT;
                                break;
                            case (int)TransitionPart.BOTTOM_LEFT:
                                trSeq[i] = TransitionPart.BOTTOM_LEFT;
                                break;
                            case (int)TransitionPart.BOTTOM_RIGHT:
                                trSeq[i] = TransitionPart.BOTTOM_RIGHT;
                                break;
                        }
                    }
                }
            }
        }
    }
}
