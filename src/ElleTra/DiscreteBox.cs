using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ElleTra
{
    /// <summary>
    /// Numbered discrete input shown as a state image plus a label. A click on either child, on the
    /// control itself, or Return/Space while focused advances the state Indeterminate -&gt; Checked
    /// -&gt; Unchecked -&gt; Indeterminate.
    /// </summary>
    public class DiscreteBox : UserControl
    {
        private IContainer components = null;
        private PictureBox pbState;
        private Label lName;
        private CheckState checkState;
        private int number;

        /// <summary>
        /// Происходит при изменении состояния элемента управления <see cref="!:ElleTra.DiscreteBox"/>.
        /// </summary>
        public event EventHandler CheckStateChanged;

        /// <summary>
        /// Получает или задает значение, указывающее, включено ли состояние соответствующего родительского управления <see cref="!:ElleTra.DiscreteBox"/>.
        /// </summary>
        /// <returns>
        /// Значение true, если элемент управления находится во включенном состоянии, в противном случае — значение false.
        /// </returns>
        public bool Checked
        {
            get
            {
                return this.checkState == CheckState.Checked;
            }
            set
            {
                // Setting false gives Unchecked, never Indeterminate, so Checked alone cannot
                // return the control to the not-used state.
                this.CheckState = value ? CheckState.Checked : CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Получает или задает указывающее состояние <see cref="T:System.Windows.Forms.CheckState"/> соответствующего родительского элемента управления <see cref="T:ElleTra.DiscreteBox"/>.</summary>
        /// <returns>
        /// Одно из значений <see cref="T:System.Windows.Forms.CheckState"/>.
        /// </returns>
        public CheckState CheckState
        {
            get
            {
                return this.checkState;
            }
            set
            {
                // The setter redraws and raises CheckStateChanged even when the new value equals
                // the old one.
                this.checkState = value;
                // Indeterminate means the input is not used, so the label is greyed out and the
                // not-available image is shown.
                if (this.checkState == CheckState.Indeterminate)
                {
                    this.lName.ForeColor = SystemColors.ControlDark;
                    this.pbState.Image = Properties.Resources.discrete_na;
                }
                else
                {
                    this.lName.ForeColor = SystemColors.ControlText;
                    this.pbState.Image = this.Checked ? Properties.Resources.discrete_active : Properties.Resources.discrete_normal;
                }
                this.OnCheckStateChanged();
            }
        }

        /// <summary>
        /// Получает или задает порядковый номер <see cref="T:ElleTra.DiscreteBox"/> в строке из восьми.</summary>
        /// <returns>
        /// Порядковый номер <see cref="T:ElleTra.DiscreteBox"/> в строке из восьми в диапазоне от 1 до 8. Значение по умолчанию 1.
        ///                 </returns>
        [DefaultValue(1)]
        public int Number
        {
            get
            {
                return this.number;
            }
            set
            {
                // Values outside 1..8 are ignored and the previous number is kept, but the label
                // text is still rebuilt from it.
                if (value > 0 && value < 9)
                    this.number = value;
                this.lName.Text = "ТС" + this.number.ToString();
            }
        }

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="T:ElleTra.DiscreteBox"/>.</summary>
        public DiscreteBox()
        {
            this.InitializeComponent();
            // Starts as Indeterminate, matching the greyed label and image set in
            // InitializeComponent, without raising CheckStateChanged.
            this.checkState = CheckState.Indeterminate;
            this.number = 1;
            // The children cover the whole client area, so their clicks are forwarded because the
            // control's own OnClick would not fire for them.
            this.lName.Click += (sender, e) => this.ChangeState();
            this.pbState.Click += (sender, e) => this.ChangeState();
            // Lets the UserControl receive focus so keyboard toggling and the focus rectangle
            // work.
            this.SetStyle(ControlStyles.Selectable, true);
        }

        private void ChangeState()
        {
            // Takes focus first so the focus rectangle is drawn on the control that was clicked
            // and later keys reach OnPreviewKeyDown.
            this.Focus();
            // Cycle: Checked goes to Indeterminate, Unchecked goes to Checked, Indeterminate goes
            // to Unchecked. The inner assignment to the field is overwritten at once by the
            // property setter, which still redraws and raises CheckStateChanged.
            this.CheckState = this.checkState != CheckState.Checked ? (this.checkState != CheckState.Unchecked ? CheckState.Unchecked : (this.checkState = CheckState.Checked)) : CheckState.Indeterminate;
        }

        /// <summary>
        /// Вызывает событие <see cref="E:System.Windows.Forms.Control.Click"/>.
        /// </summary>
        /// <param name="e">Объект <see cref="T:System.EventArgs"/>, содержащий данные события.</param>
        protected override void OnClick(EventArgs e)
        {
            this.ChangeState();
            base.OnClick(e);
        }

        /// <summary>
        /// Вызывает событие <see cref="E:System.Windows.Forms.Control.GotFocus"/>.Переопределите это событие в производном классе, чтобы предоставить обработку для события <see cref="E:System.Windows.Forms.Control.GotFocus"/>.
        /// </summary>
        /// <param name="e">Объект <see cref="T:System.EventArgs"/>, содержащий данные события.</param>
        protected override void OnGotFocus(EventArgs e)
        {
            // Focus changes must repaint so OnPaint adds or removes the focus rectangle.
            this.Invalidate();
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Вызывает событие <see cref="E:System.Windows.Forms.Control.LostFocus"/>. Переопределите это событие в производном классе, чтобы обработать событие <see cref="E:System.Windows.Forms.Control.LostFocus"/>.
        /// </summary>
        /// <param name="e">Объект <see cref="T:System.EventArgs"/>, содержащий данные события.</param>
        protected override void OnLostFocus(EventArgs e)
        {
            this.Invalidate();
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Вызывает событие <see cref="E:System.Windows.Forms.Control.Paint"/>.Переопределите это событие в производном классе, чтобы предоставить обработку для события <see cref="E:System.Windows.Forms.Control.Paint"/>.
        /// </summary>
        /// <param name="e">Объект <see cref="T:System.Windows.Forms.PaintEventArgs"/>, содержащий данные события. </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!this.Focused)
                return;
            ControlPaint.DrawFocusRectangle(e.Graphics, this.ClientRectangle);
        }

        /// <summary>
        /// Вызывает событие <see cref="E:System.Windows.Forms.Control.PreviewKeyDown"/>.
        /// </summary>
        /// <param name="e">Объект <see cref="T:System.Windows.Forms.PreviewKeyDownEventArgs"/>, содержащий данные события.</param>
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            // Return and Space advance the state once per key press, before the base handler runs.
            if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space)
                this.ChangeState();
            base.OnPreviewKeyDown(e);
        }

        /// <summary>
        /// Вызывает событие <see cref="E:ElleTra.DiscreteBox.CheckStateChanged"/>.
        /// </summary>
        protected virtual void OnCheckStateChanged()
        {
            // No subscribers means nothing to raise.
            if (this.CheckStateChanged == null)
                return;
            this.CheckStateChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Освобождает неуправляемые и (при необходимости) управляемые ресурсы, занятые элементом <see cref="T:System.Windows.Forms.Control"/>.
        /// </summary>
        /// <param name="disposing">Значение true, если управляемые ресурсы следует освободить; в противном случае — значение false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lName = new Label();
            this.pbState = new PictureBox();
            ((ISupportInitialize) this.pbState).BeginInit();
            this.SuspendLayout();
            this.lName.BackColor = Color.Transparent;
            this.lName.Dock = DockStyle.Fill;
            this.lName.ForeColor = SystemColors.ControlDark;
            this.lName.Location = new Point(19, 0);
            this.lName.Name = "lName";
            this.lName.Size = new Size(30, 21);
            this.lName.TabIndex = 0;
            this.lName.Text = "ТС1";
            this.lName.TextAlign = ContentAlignment.MiddleLeft;
            this.pbState.BackColor = Color.Transparent;
            this.pbState.Dock = DockStyle.Left;
            this.pbState.Image = Properties.Resources.discrete_na;
            this.pbState.Location = new Point(3, 0);
            this.pbState.Name = "pbState";
            this.pbState.Size = new Size(16, 21);
            this.pbState.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pbState.TabIndex = 26;
            this.pbState.TabStop = false;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lName);
            this.Controls.Add(this.pbState);
            this.Name = nameof (DiscreteBox);
            this.Padding = new Padding(3, 0, 0, 0);
            this.Size = new Size(49, 21);
            ((ISupportInitialize) this.pbState).EndInit();
            this.ResumeLayout(false);
        }
    }
}
