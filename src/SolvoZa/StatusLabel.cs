using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using System.ComponentModel;

namespace SolvoZa
{
    /// <summary>
    /// Status-bar label whose Text clears itself 15 s after it is set unless Permanent is true, and
    /// which can overlay a highlighted temporary notice.
    /// </summary>
    public class
	StatusLabel : ToolStripStatusLabel
	{
		/// <summary>
		/// Draws a temporary notice over the parent label on its Paint event. The notice hides
		/// after 15 s or on a right click.
		/// </summary>
		private class Notifier
		{
			private string _message;
			private Timer hideTimer;
			private StringFormat stringFormat;
			private StatusLabel Parent;

			internal Notifier( StatusLabel parent )
			{
				if ( parent == null )
				{
					throw new ArgumentNullException( "parent" );
				}

				Parent = parent;
				hideTimer = new Timer();
				stringFormat = new StringFormat();

				Parent.Paint += new PaintEventHandler( Parent_Paint );
				Parent.MouseDown += new MouseEventHandler( Parent_MouseDown );
				// 15 * 1000 ms = 15 s, the same delay as the parent's text-clearing timer.
				hideTimer.Interval = ( 15 * 1000 );
				hideTimer.Tick += new EventHandler( hideTimer_Tick );
				stringFormat.Alignment = StringAlignment.Near;
				stringFormat.FormatFlags = ( StringFormatFlags.NoWrap | StringFormatFlags.LineLimit );
				stringFormat.Trimming = StringTrimming.EllipsisCharacter;
			}

			internal void
			Notify( string message )
			{
				// Restarting on every call gives each new message a full 15 s.
				hideTimer.Stop();

				_message = message;

				// An empty or null message clears the notice and leaves the timer stopped.
				if ( !string.IsNullOrEmpty ( message ) )
				{ // если текст не пуст, то запускаем таймер
					hideTimer.Start();
				} // if

				Parent.Invalidate();
			} // Notify

			internal void
			Dispose()
			{
				hideTimer.Dispose();
				stringFormat.Dispose();
			} // Dispose

			private void
			Draw( PaintEventArgs e )
			{
				if ( !string.IsNullOrEmpty( _message ) )
				{
					e.Graphics.TextRenderingHint = TextRenderingHint.SystemDefault;
					int charsFitted    = _message.Length;
					int linesFilled    = 1;
					// The highlight covers 75% of the clip width. For example, a 400 px clip gives
					// a 300 px band and, with 20 px left padding, 280 px for text.
					SizeF bandSize     = new SizeF( e.ClipRectangle.Width * 0.75F, e.ClipRectangle.Height );
					SizeF textAreaSize = new SizeF( ( bandSize.Width - Parent.Padding.Left ), ( bandSize.Height - Parent.Padding.Vertical ) );
					SizeF textSize     = e.Graphics.MeasureString( _message, Parent.Font, textAreaSize, stringFormat, out charsFitted, out linesFilled );

					RectangleF rectangleF = new RectangleF( e.ClipRectangle.Location, bandSize );
					// Centres the measured text height vertically within the clip rectangle,
					// offset by the top padding.
					PointF pointF   = new PointF( Parent.Padding.Left, ( Parent.Padding.Top + ( ( e.ClipRectangle.Height - textSize.Height ) * 0.5F ) ) );
					e.Graphics.FillRectangle( SystemBrushes.Highlight, rectangleF );
					e.Graphics.DrawString( _message, Parent.Font, SystemBrushes.HighlightText, new RectangleF( pointF, textAreaSize ), stringFormat );
				}
			} // Draw

			private void
			Parent_MouseDown( object  sender, MouseEventArgs e )
			{
				if ( e.Button == MouseButtons.Right )
				{ // быстрая очистка по правой клавише мыши - для любителей =)
					this.Notify( string.Empty );
				} // if
			} // Parent_MouseDown

			private void
			Parent_Paint( object  sender, PaintEventArgs  e )
			{
				Draw( e );
			} // Parent_Paint

			private void
			hideTimer_Tick( object  sender, EventArgs e )
			{
				Notify( string.Empty );
			} // hideTimer_Tick
		} // Notifier

        
        private static Padding DefaultMarginStatic = new Padding( 0, 1, 0, 0 );
        private static Padding DefaultPaddingStatic   = new Padding( 20, 0, 0, 0 );

        private Timer clearTextTimer;
        private Notifier notifier;

        protected override Padding DefaultMargin
        {
            get
            {
                return DefaultMarginStatic;
            }
        }

        protected override  Padding  DefaultPadding
        {
            get
            {
                return DefaultPaddingStatic;
            }
        }
        

		[DefaultValue( ContentAlignment.MiddleLeft ) ]
		public new ContentAlignment
		ImageAlign
		{
            get { return base.ImageAlign; }
            set { base.ImageAlign = value; }
		} // ImageAlign

		private bool permanent;
		/// <summary>
		/// Определяет стоит ли вывод сообщения (длительное, до изменения, или 15 секунд)
		/// </summary>
		[DefaultValue( false )]
		public bool Permanent
		{
            get { return permanent; }
            set
            {
                if ( permanent != value )
                {
                    // The timer is enabled only when the label is not permanent. Switching back to
                    // non-permanent starts a fresh 15 s countdown for the current text.
                    clearTextTimer.Enabled = !value;
                    permanent = value;
                } // if
            } // set
		} // Permanent
		
		/// <summary>
		/// Определят взаимоисключающие элементы управления должны заполнять как можно больше пространства, заставляя их распространить равномерно друг на друга.
		/// </summary>
		[DefaultValue( true )]
		public new bool
		Spring
		{
            get { return base.Spring; }
            set { base.Spring = value; }
		} // Spring
		
		/// <summary>
		/// Задает выравнивание текстового содержимого.
		/// </summary>
		/// <returns>
		/// Именованная константа из <see cref="T:System.Drawing.ContentAlignment" />, представляющая выравнивание текста. Значение по умолчанию
		/// <see cref="F:System.Drawing.ContentAlignment.MiddleLeft" />.
		/// </returns>
		[DefaultValue( ContentAlignment.MiddleLeft ) ]
		public override ContentAlignment
		TextAlign
		{
            get { return base.TextAlign; }
            set { base.TextAlign = value; }
		} // TextAlign

		/// <summary>
		/// Задает положение изображения <see cref="T:System.Windows.Forms.ToolStripStatusLabel" /> относительно текста.
		/// </summary>
		/// <returns>
		/// Одно из <see cref="T:System.Windows.Forms.TextImageRelation" />значений, представляющих расположение текста и изображения относительно друг с другом. Значение по умолчанию
		/// <see cref="F:System.Windows.Forms.TextImageRelation.ImageBeforeText" />
		/// </returns>
		/// <seealso cref="T:System.Windows.Forms.TextImageRelation" />
		[DefaultValue( TextImageRelation.ImageBeforeText ) ]
		public new TextImageRelation
		TextImageRelation
		{
            get { return base.TextImageRelation; }
            set { base.TextImageRelation = value; }
		} // TextImageRelation

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="T:SolvoZa.StatusLabel" />.
		/// </summary>
		public
		StatusLabel() : base()
		{
			// These match the DefaultValue attributes and the overridden default margin and
			// padding, so the designer does not serialize them.
			Spring            = true;
			this.Margin       = DefaultMarginStatic;
			this.Padding      = DefaultPaddingStatic;
			ImageAlign        = ContentAlignment.MiddleLeft;
			TextAlign         = ContentAlignment.MiddleLeft;
			TextImageRelation = TextImageRelation.ImageBeforeText;

			clearTextTimer        = new System.Windows.Forms.Timer();
			clearTextTimer.Interval = 15000;
			clearTextTimer.Tick += new EventHandler( clearTextTimer_Tick );
			notifier = new Notifier( this );
		} // StatusLabel

		public void
		Notify( string message )
		{
			notifier.Notify( message );
		} // Notify

		protected override void
		Dispose( bool disposing )
		{
			if ( disposing )
			{
				clearTextTimer.Dispose();
				notifier.Dispose();
			} // if
			base.Dispose( disposing );
		} // Dispose

		/// <summary>
		/// Вызывает событие <see cref="E:System.Windows.Forms.ToolStripItem.TextChanged" /> и запускает таймер очистки текста.
		/// </summary>
		/// <param name="e">Объект <see cref="T:System.EventArgs" />, содержащий данные события.
		/// </param>
		/// <filterpriority>1</filterpriority>
		protected override void
		OnTextChanged( EventArgs e )
		{
			// In the designer, timers are left untouched so the designed text is not cleared.
			if ( !DesignMode )
			{
				clearTextTimer.Stop();
				// Setting text removes any notice so the two do not overlap. Clearing text only
				// stops the timer.
				if ( !string.IsNullOrEmpty( Text ) )
				{
					notifier.Notify( string.Empty );
					if ( !Permanent )
						clearTextTimer.Start();
				}
			} // if

			base.OnTextChanged( e );
		} // OnTextChanged


		private void
		clearTextTimer_Tick( object  sender, EventArgs e )
		{
			// Stops before clearing because setting Text to empty re-enters OnTextChanged, which
			// leaves the timer stopped for empty text.
			clearTextTimer.Stop();
			Text = string.Empty;
		} // clearTextTimer_Tick
	} // StatusLabel
}
