/*
 * Starts spot measurement from the main form. When the instrument is connected, it swaps the scan
 * buttons for Cancel, locks the patch and strip inputs, checks the scanner setup, then enters spot
 * mode and sends the spot-open command.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using XCtrls;

namespace eXactScanning {
    public partial class MainForm : Form, IRegionEvaluatorView
    {
        private void btnSpot_Click(object sender, EventArgs e)
        {
            // With no connection nothing changes, so the form keeps its current state.
            if (!eXact.IsConnected()) return;
            
            // Set up spot mode
            btnCancel.Visible = true;
            btnPaper.Visible = false;
            btnStart.Visible = false;
            txtPatchWidth.Enabled = false;
            txtPatchCount.Enabled = false;
            txtStripCount.Enabled = false;
            btnSpot.Enabled = false;
            
            Cursor.Current = Cursors.WaitCursor;
            
            // Check scanner setup
            if (!ScanConfig())
            {
                // A failed setup check goes through the cancel handler, called with null
                // arguments, and never enters spot mode.
                btnCancel_Click(null, null);
                Cursor.Current = Cursors.Default;
                return;
            }
            
            // The flag is set and Reset runs before the spot-open command is sent.
            _isSpotMode = true;
            Reset();
            spectro.Execute("Menu Go SpotOpen");
            
            Cursor.Current = Cursors.Default;
        }
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
