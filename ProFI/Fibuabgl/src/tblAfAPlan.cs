using System.Windows.Forms;
using Pelsaria.PPJ.Runtime;
using Pelsaria.PPJ.Runtime.Windows;
using Pelsaria.ProFI.General;

namespace Pelsaria.ProFI.Fibuabgl
{
	/// <summary>
	/// Depreciation plan of one asset, opened from dlgAnbuAfAWechsel ("AfA-Plan darstellen"):
	/// one line per fiscal year of the plan that AnbuAfAPlanErstellen built. Read only.
	/// </summary>
	public class tblAfAPlan : SalForm
	{
		public DataGridView tblPlan;

		public tblAfAPlan(fcAnbu_AfAPlan oAfAPlan)
		{
			App.Statics.tblAfAPlan = this;
			Name = "tblAfAPlan";
			Text = "AfA-Plan";
			ClientSize = new System.Drawing.Size(600, 320);
			tblPlan = new DataGridView();
			tblPlan.Name = "tblPlan";
			tblPlan.Dock = DockStyle.Fill;
			tblPlan.ReadOnly = true;
			tblPlan.AllowUserToAddRows = false;
			tblPlan.RowHeadersVisible = false;
			tblPlan.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
			tblPlan.Columns.Add("cnJahr", "Geschäftsjahr");
			tblPlan.Columns.Add("cnBuchwertAnfang", "Buchwert Anfang");
			tblPlan.Columns.Add("cnNormalAfA", "Normal-AfA");
			tblPlan.Columns.Add("cnSonderAfA", "Sonder-AfA");
			tblPlan.Columns.Add("cnBuchwertEnde", "Buchwert Ende");
			for (int i = 1; i < tblPlan.Columns.Count; i++)
				tblPlan.Columns[i].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			foreach (fcAnbu_AfAPlanZeile z in oAfAPlan.Zeilen)
				tblPlan.Rows.Add(z.nJahr.ToString(0), z.nBuchwertAnfang.ToString(2), z.nNormalAfA.ToString(2),
					z.nSonderAfA.ToString(2), z.nBuchwertEnde.ToString(2));
			Controls.Add(tblPlan);
		}

		/// <summary>
		/// Opens the plan window beside its owner (not modal) and returns it.
		/// </summary>
		public static tblAfAPlan CreateWindow(Control owner, fcAnbu_AfAPlan oAfAPlan)
		{
			tblAfAPlan w = new tblAfAPlan(oAfAPlan);
			w.Show(owner);
			return w;
		}

		protected override void Dispose(bool disposing)
		{
			if (App.Statics.tblAfAPlan == this)
				App.Statics.tblAfAPlan = null;
			base.Dispose(disposing);
		}
	}
}
