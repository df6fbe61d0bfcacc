/*
 * A Windows Forms button drawn from three optional images chosen by mouse state, with its text
 * centred on top. Mouse events set the _Hover and _Pressed flags and invalidate only when a flag
 * actually changes. OnPaint then picks pressed over hover over normal, stretches the chosen image
 * with tImage.RenderBackground and sets the cursor. Setting any image or Text also invalidates, so
 * the change shows on the next paint.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using DrareBex.Business;

namespace EvdeDor.Controls
{
    public class ImageButton : Control
    {
        private Image hoverImg;
        private Image normalImg;
        private Image pressedImg;
        private bool _Hover;
        private bool _Pressed;
        
        /// <summary>
        /// Backing field for the Text override; the setter stores here instead of base.Text and
        /// then repaints.
        /// </summary>
        private string _text;
        
        [Browsable(true)]
        public override string Text
        {
            get
            {
                return _text;
            }
            set
            {
                _text = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ImageButton()
        {
            // Double-buffered user painting with ResizeRedraw repaints the whole control on
            // resize, which the stretched background needs.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.Height = 36;
            this.Width = 90;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // Checked so that repeated move events do not cause a repaint each time.
            if (_Hover == false)
            {
                _Hover = true;
                this.Invalidate();
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (_Hover == true)
            {
                _Hover = false;
                this.Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (_Pressed == false)
            {
                _Pressed = true;
                this.Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_Pressed == true)
            {
                _Pressed = false;
                this.Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Graphics g = e.Graphics;
            Image img = null;
            
            // Pressed takes priority over hover; while pressed, the cursor stays as the previous
            // paint left it.
            if (_Pressed == true)
            {
                img = this.pressedImg;
            }
            else if (_Hover == true)
            {
                img = this.hoverImg;
                this.Cursor = Cursors.Hand;
            }
            else
            {
                img = this.normalImg;
                this.Cursor = Cursors.Default;
            }

            // With no image set for the current state, only the text is drawn.
            if (img != null)
            {
                // Only the width is 20; the height keeps its default of 5, so the corners are 20x5
                // pixels.
                tImage.RenderBackground(g, img, this.ClientRectangle, 20);  //两端宽度
            }
            
            SolidBrush brush = new SolidBrush(ForeColor);
            // Centred from the measured text size. For example, a 90x36 button with text measuring
            // 40x15 draws at (25,10); integer division truncates (36-15)/2 to 10.
            g.DrawString(this.Text, Font, brush, new Point((this.Width - (int)g.MeasureString(_text, Font).Width)/2,
                (this.Height - (int)g.MeasureString(_text, Font).Height)/2));           
            brush.Dispose();
        }

        public Image HoverImg
        {
            get
            {
                return this.hoverImg;
            }
            set
            {
                this.hoverImg = value;
                this.Invalidate();
            }
        }

        public Image NormalImg
        {
            get
            {
                return this.normalImg;
            }
            set
            {
                this.normalImg = value;
                this.Invalidate();
            }
        }

        public Image PressedImg
        {
            get
            {
                return this.pressedImg;
            }
            set
            {
                this.pressedImg = value;
                this.Invalidate();
            }
        }
    }
}
