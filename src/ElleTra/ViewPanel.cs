using System;
using System.ComponentModel;
using System.Windows.Forms;
using IED;

namespace ElleTra
{
	/// <summary>
	/// Полоса выбора модели устройства. Lists IndicatorVersion.Models by their names; only a
	/// choice made by the user raises ViewChanged.
	/// </summary>
	[DefaultEvent("ViewChanged")]
	public class ViewPanel : UserControl
	{
		private ComboBox cmbModel;

		public event EventHandler<ViewChangedEventArgs> ViewChanged;

		/// <summary>
		/// Setting the view selects the model without raising ViewChanged.
		/// </summary>
		public IndicatorModel View
		{
			get { return IndicatorVersion.Models[cmbModel.SelectedIndex]; }
			set { cmbModel.SelectedIndex = IndicatorVersion.Models.IndexOf(value); }
		}

		public ViewPanel()
		{
			InitializeComponent();

			foreach (IndicatorModel model in IndicatorVersion.Models)
				cmbModel.Items.Add(IndicatorVersion.GetModelName(model));

			// SelectionChangeCommitted is raised for the user's choice only, not for View.
			cmbModel.SelectionChangeCommitted += (sender, e) =>
			{
				if (ViewChanged != null)
					ViewChanged(this, new ViewChangedEventArgs(View));
			};
		}

		private void InitializeComponent()
		{
			System.Windows.Forms.Label lModel = new System.Windows.Forms.Label();
			this.cmbModel = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lModel
			// 
			lModel.AutoSize = true;
			lModel.Location = new System.Drawing.Point(12, 9);
			lModel.Name = "lModel";
			lModel.Text = "Модель устройства";
			// 
			// cmbModel
			// 
			this.cmbModel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbModel.Location = new System.Drawing.Point(140, 6);
			this.cmbModel.Name = "cmbModel";
			this.cmbModel.Size = new System.Drawing.Size(160, 21);
			this.cmbModel.TabIndex = 0;
			// 
			// ViewPanel
			// 
			this.Controls.Add(this.cmbModel);
			this.Controls.Add(lModel);
			this.Name = "ViewPanel";
			this.Size = new System.Drawing.Size(400, 33);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
