/*
 * Produces reconciliation reports by writing the MID, TID and key chosen in the combo boxes into
 * current-user registry values. It then asks for a summary or detailed report for the picked date.
 * The original registry values are read in the constructor, before any Generate click can
 * overwrite them, and written back when the form closes.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using Mivolin.Integ;
using Mivolin.Integ.Domain;

namespace CSharpExample
{
  public partial class ReportSimulator : Form
  {
    private readonly TerminalAdapterReports _ttaReports;
    /// <summary>
    /// These hold the registry values found when the form opened, or an empty string when none
    /// existed.
    /// </summary>
    private string _originalMID;
    private string _originalTID;
    private string _originalKey;

    public ReportSimulator()
    {
      InitializeComponent();
      StoreOriginalRegistryValues();
      _ttaReports = new TerminalAdapterReports();
    }

    private void _btnGenerate_Click(object sender, EventArgs e)
    {
      // The registry values are written before the report is requested.
      SetupMIDandTIDandKeyValues();
      _lblReportText.Text = "Loading report ...";
      // Forces a repaint so the loading text is visible before the report call blocks the UI
      // thread.
      Refresh();
      string reportDate = _dtpReportDate.Value.ToString("yyyyMMdd");
      IReport report;
      // Summary is chosen whenever Detailed is not checked, including when neither button is
      // selected.
      if (_rbReconDetailed.Checked)
        report = _ttaReports.ReconciliationReportDetailed(reportDate);
      else
        report = _ttaReports.ReconciliationReportSummary(reportDate);
      if (report.ErrorOccurred())
      {
        _lblReportText.Text = "Error: " + report.GetError().ErrorMessage;
        MessageBox.Show(string.Format("Error occurred during report generation. ({0})", report.GetError().ErrorMessage));
      }
      else
        _lblReportText.Text = report.GetText();

    }

    private void ReportSimulator_FormClosing(object sender, FormClosingEventArgs e)
    {
      PutBackOriginalRegistryValues();
    }

    private void StoreOriginalRegistryValues()
    {
      // Registry.GetValue returns null if the key is missing, and the empty default if the value
      // is missing. The ?? guarantees a non-null string for the later SetValue calls.
      _originalMID = (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\Mivolin\\Pos.MerchantID", string.Empty, string.Empty) ?? string.Empty;
      _originalTID = (string)Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\Mivolin\\Terminal.ID", string.Empty, string.Empty) ?? string.Empty;
      _originalKey = (string)Registry.GetValue("HKEY_CURRENT_USER\\SOFTWARE\\Mivolin\\Terminal.Key", string.Empty, string.Empty) ?? string.Empty;
    }
    private void PutBackOriginalRegistryValues()
    {
      // SetValue creates any key that is missing, so closing the form leaves all three keys
      // present even if they did not exist before.
      Registry.SetValue("HKEY_CURRENT_USER\\Software\\Mivolin\\Pos.MerchantID", string.Empty, _originalMID);
      Registry.SetValue("HKEY_CURRENT_USER\\SOFTWARE\\Mivolin\\Terminal.ID", string.Empty, _originalTID);
      Registry.SetValue("HKEY_CURRENT_USER\\SOFTWARE\\Mivolin\\Terminal.Key", string.Empty, _originalKey);
    }
    private void SetupMIDandTIDandKeyValues()
    {
      Registry.SetValue("HKEY_CURRENT_USER\\Software\\Mivolin\\Pos.MerchantID", string.Empty, _cbMid.Text);
      Registry.SetValue("HKEY_CURRENT_USER\\SOFTWARE\\Mivolin\\Terminal.ID", string.Empty, _cbTid.Text);
      Registry.SetValue("HKEY_CURRENT_USER\\SOFTWARE\\Mivolin\\Terminal.Key", string.Empty, _cbKey.Text);
    }
  }
}
