/*
 * Renders Text as a right-aligned strip of glyph bitmaps taken from Letter.Letters. The unscaled
 * strip is kept in OriginalImage, and a copy enlarged by ZoomFactor becomes the panel's
 * BackgroundImage. Each text change clears MaxLengthReached and rebuilds both images, disposing
 * the previous pair. Characters with no matching glyph are skipped, and glyphs stop being added
 * once the next one would not fit the panel width divided by the zoom.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleTra
{
    [DefaultProperty("Text")]
    [Docking(DockingBehavior.Never)]
    public class LabelPanel : Panel
    {
        public bool MaxLengthReached
        {
            get { return maxLengthReached; }
        }

        public int ZoomFactor
        {
            get { return zoomFactor; }
            set
            {
                // Only 1 to 3 are accepted and other values are ignored. The new factor is used
                // only when the text next changes, since rendering runs only from OnTextChanged.
                if (value > 0 && value < 4)
                {
                    zoomFactor = value;
                }
            }
        }
        int zoomFactor = 1;
        
        public Image OriginalImage { get; private set; }

        public LabelPanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        bool maxLengthReached = false;

        private void UpdateLabel()
        {
            if (Text.Length == 0)
            {
                // The previous render is released, so an emptied caption draws nothing.
                if (OriginalImage != null)
                {
                    OriginalImage.Dispose();
                    OriginalImage = null;
                }

                if (BackgroundImage != null)
                {
                    BackgroundImage.Dispose();
                }

                BackgroundImage = null;
                return;
            }

            List<Image> letters = new List<Image>(Text.Length);

            int width = 0;
            int height = 0;
            string drawnText = string.Empty;

            foreach (char c in Text)
            {
                foreach (Letter letter in Letter.Letters)
                {
                    bool isLetter = false;

                    foreach (char letterCharacter in letter.Chars)
                    {
                        if (isLetter = c == letterCharacter)
                        {
                            // Glyphs are spaced one pixel apart, so fitting one more needs the
                            // current width, plus one gap per glyph already placed, plus the new
                            // width. With a 30-pixel budget and two 5-pixel glyphs, 10 + 2 + 5 =
                            // 17 still fits. On overflow isLetter stays true, so all three loops
                            // exit.
                            if (maxLengthReached = width + letters.Count + letter.Image.Width > this.Width / zoomFactor)
                            {
                                break;  // foreach (char letterCharacter in...
                            }

                            drawnText += c;
                            letters.Add(letter.Image);

                            width += letter.Image.Width;
                            height = Math.Max(height, letter.Image.Height);

                            break;  // foreach (char letterCharacter in...)
                        }
                    }

                    if (isLetter)
                    {
                        break;  // foreach (Letter letter in...)
                    }
                }

                if (maxLengthReached)
                {
                    break;  // foreach (char c in Text)
                }
            }

            // The start X right-aligns the strip. In the example above the strip is 5 + 1 + 5 = 11
            // pixels, so drawing begins at 30 - 11 = 19.
            Point currentPoint = new Point((Width / zoomFactor) - (width + letters.Count - 1), 0);
            
            // With no glyph drawn the height is still zero, and a bitmap needs at least one row.
            Bitmap buffer = new Bitmap(Width / zoomFactor, Math.Max(height, 1));

            using (Graphics graphics = Graphics.FromImage(buffer))
            {
                foreach (Image letter in letters)
                {
                    graphics.DrawImage(letter, currentPoint);
                    currentPoint.X += letter.Width + 1;
                }
            }

            // Pure white pixels in the drawn glyphs are made transparent.
            buffer.MakeTransparent(Color.FromArgb(255, 255, 255));
            
            if (OriginalImage != null)
            {
                OriginalImage.Dispose();
            }

            if (BackgroundImage != null)
            {
                BackgroundImage.Dispose();
            }

            OriginalImage = buffer;
            BackgroundImage = SolvoZa.CalsaLor.EnlargeBitmap(buffer, zoomFactor);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            maxLengthReached = false;
            UpdateLabel();
        }
    }
}
