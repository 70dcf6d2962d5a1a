/*
 * A settings and live-test window for the cards in KMain.g_Cards. Choosing a list entry makes
 * SetConfig bind fg_Card and copy its enable flag and eight off-delays into the controls. Edits
 * then write straight back to that card object, gated by cardExists. A 500 ms timer calls
 * refreshGFX(true), which reads the card and repaints its outputs, inputs, counters and analog
 * values. The test buttons drive outputs or reset counters, then repaint from cached status
 * without a read. Save writes every card's config through KUtil.saveConfig.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace K8055Plugin
{
       /// <summary>
       /// The form's state is the selected card in fg_Card plus the cardExists flag; every handler
       /// that touches hardware assumes fg_Card is non-null, and only setBttnStates keeps those
       /// buttons disabled when it is not.
       /// </summary>
       public class KConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button bttnOK;
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Card bound by SetConfig; null when the selection does not match a card name.
		/// </summary>
		private K8055Card fg_Card;
    private System.Windows.Forms.ListBox listBox1;
    private System.Windows.Forms.Button bttnSave;
    private NumericUpDown nudDO1;
    private NumericUpDown nudDO2;
    private NumericUpDown nudDO3;
    private NumericUpDown nudDO4;
    private NumericUpDown nudDO5;
    private NumericUpDown nudDO6;
    private NumericUpDown nudDO7;
    private NumericUpDown nudDO8;
    private CheckBox chkEnableCard;
    private Label lblOut8;
    private Label lblOut7;
    private Label lblOut6;
    private Label lblOut5;
    private Label lblOut4;
    private Label lblOut3;
    private Label lblOut2;
    private Label lblOut1;
    private Label lblSec1;
    private Label lblSec2;
    private Label lblSec3;
    private Label lblSec4;
    private Label lblSec5;
    private ToolTip toolTip1;
    private Label lblSec6;
    private Label lblSec7;
    private Label lblSec8;
    private GroupBox gbxDigOuts;
    private Button bttnTestDO1;
    private Button bttnTestDO8;
    private Button bttnTestDO7;
    private Button bttnTestDO6;
    private Button bttnTestDO5;
    private Button bttnTestDO4;
    private Button bttnTestDO3;
    private Button bttnTestDO2;
    private System.Windows.Forms.Timer tmrRefresh;
    private Label lblIn1;
    private Label lblIn2;
    private Label lblIn3;
    private Label lblIn4;
    private Label lblIn5;
    private Label valCtr1;
    private Label valCtr2;
    private Button bttnClearCtr1;
    private Label lblCtr1;
    private Label lblCtr2;
    private GroupBox gbxDigIns;
    private GroupBox gbxAnaOuts;
    private Button bttnClearCtr2;
    private Label valAI1;
    private Label lblAI2;
    private Label valAI2;
    private Label lblAI1;
    private Label valAO1;
    private Label lblAO2;
    private Label valAO2;
    private Label lblAO1;
    private GroupBox gbxSelect;
    private NumericUpDown nudAO1;
    private Button bttnTestAO1;
    private Button bttnTestAO2;
    private NumericUpDown nudAO2;
    private Label lblAO1Test;
    private Label lblAO2Test;
    private TableLayoutPanel tableLayoutPanel1;
    private TableLayoutPanel tableLayoutPanel2;
    private TableLayoutPanel tableLayoutPanel3;
    private Panel panel1;
    private TableLayoutPanel tableLayoutPanel4;
    private TableLayoutPanel tableLayoutPanel5;
    private TableLayoutPanel tableLayoutPanel6;
    private GroupBox gbxAnaIns;
    private TableLayoutPanel tableLayoutPanel7;
    private GroupBox gbxCounters;

    /// <summary>
    /// List texts indexed by card address; SetConfig uses a text's position in this array as the
    /// index into KMain.g_Cards, so there are four slots.
    /// </summary>
    string[] cardNames = new string[] { "Card Addr. 0", "Card Addr. 1", "Card Addr. 2", "Card Addr. 3" };
    /// <summary>
    /// False while SetConfig loads controls, so the ValueChanged and CheckedChanged handlers do not
    /// write loaded values back into the card; set true only after loading a real card.
    /// </summary>
    private bool cardExists;
    /// <summary>
    /// Static, so the analog test values survive closing the form and are restored into nudAO1 and
    /// nudAO2 by the next constructor.
    /// </summary>
    private static int ao1Testval;
    private static int ao2Testval;

    /// <summary>
    /// Setting SelectedIndex to 0 already raises SelectedIndexChanged and runs SetConfig once. The
    /// explicit call at the end also covers the no-card case, where no selection event fires.
    /// </summary>
    public KConfigForm(bool haveLicense, string owner)
		{
			InitializeComponent();
      foreach (K8055Card card in KMain.g_Cards)
      {
        listBox1.Items.Add(cardNames[card.Address]);
      }
      if (listBox1.Items.Count == 0)
      {
        // This placeholder text is not in cardNames, so SetConfig's IndexOf returns -1 and the
        // form runs with no card bound.
        listBox1.Items.Add("No Cards Found");
        listBox1.Enabled = false;
        listBox1.SelectedIndex = -1;
      }
      else
      {
        listBox1.SelectedIndex = 0;
      }
      nudAO1.Value = ao1Testval;
      nudAO2.Value = ao2Testval;

      SetConfig();
		}

    /// <summary>
    /// Stops the timer so no further Tick reads a card after the window starts closing.
    /// </summary>
    private void K8055ConfigForm_FormClosing(object sender, FormClosingEventArgs e)
    {
      tmrRefresh.Enabled = false;
    }

    private void listBox1_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Cleared before SetConfig so that loading the new card's values into the controls cannot
      // write into the card.
      cardExists = false;
      SetConfig();
    }
    
    private void chkEnableCard_CheckedChanged(object sender, EventArgs e)
    {
      if (cardExists)
      {
        // Buttons follow the card's Enabled value as read back after the assignment, not the
        // checkbox itself.
        fg_Card.Enabled = chkEnableCard.Checked;
        setBttnStates(fg_Card.Enabled);
      }
    }

    /// <summary>
    /// Saves every detected card, not only the selected one, using each card's own Config object
    /// and address.
    /// </summary>
    private void bttnSave_Click(object sender, EventArgs e)
    {
      foreach (K8055Card card in KMain.g_Cards)
      {
        KUtil.saveConfig(card.Address, card.Config, KMain.configpath);
      }     
    }

    private void bttnOK_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// Every 500 ms, with a hardware read; SetConfig and the close handler turn the timer on and
    /// off.
    /// </summary>
    private void tmrRefresh_Tick(object sender, EventArgs e)
    {
      refreshGFX(true);
    }

    /// <summary>
    /// The up-down range is 0 to 100000 as set in InitializeComponent, and the decimal value is
    /// truncated to int.
    /// </summary>
    private void nudDO1_ValueChanged(object sender, EventArgs e)
    {
      if (cardExists)
      {
        fg_Card.DO1OffDelay = (int)nudDO1.Value;
      }
    }

    private void nudDO2_ValueChanged(object sender, EventArgs e)
    {
      if (cardExists)
      {
        fg_Card.DO2OffDelay = (int)nudDO2.Value;
      }
    }

    private void nudDO3_ValueChanged(object sender, EventArgs e)
    {
      if (cardExists)
      {
        fg_Card.DO3OffDelay = (int)nudDO3.Value;
      }
    }

    private void nudDO4_ValueChanged(object sender, EventArgs e)
    {
      if (cardExists)
      {
        fg_Card.DO4OffDelay = (int)nudDO4.Value;
      }
    }

    private void nudDO5_ValueChanged(object sender, EventArgs e)
    {
      if (cardExists)
      {
        fg_Card.DO5OffDelay = (int)nudDO5.Value;
      }
    }

    private void nudDO6_ValueChanged(object sender, EventArgs e)
    {
      if (cardExists)
      {
        fg_Card.DO6OffDelay = (int)nudDO6.Value;
      }
    }

    private void nudDO7_ValueChanged(object sender, EventArgs e)
    {
      if (cardExists)
      {
        fg_Card.DO7OffDelay = (int)nudDO7.Value;
      }
    }

    private void nudDO8_ValueChanged(object sender, EventArgs e)
    {
      if (cardExists)
      {
        fg_Card.DO8OffDelay = (int)nudDO8.Value;
      }
    }

    /// <summary>
    /// Only stores the value; nothing reaches the card until bttnTestAO1 is clicked.
    /// </summary>
    private void nudAO1_ValueChanged(object sender, EventArgs e)
    {
      ao1Testval = (int)nudAO1.Value;
    }    

    private void nudAO2_ValueChanged(object sender, EventArgs e)
    {
      ao2Testval = (int)nudAO2.Value;
    }    

    /// <summary>
    /// Toggles output 1 by writing 1 minus its cached state, e.g. DO[0] = 1 gives SetDO(1, 0).
    /// Channel numbers are 1-based while the DO array is 0-based. Repaint without a read shows the
    /// new cached state at once.
    /// </summary>
    private void bttnTestDO1_Click(object sender, EventArgs e)
    {
      fg_Card.SetDO(1, 1 - fg_Card.Status.DO[0]);
      this.refreshGFX(false);
    }

    private void bttnTestDO2_Click(object sender, EventArgs e)
    {
      fg_Card.SetDO(2, 1 - fg_Card.Status.DO[1]);
      this.refreshGFX(false);
    }

    private void bttnTestDO3_Click(object sender, EventArgs e)
    {
      fg_Card.SetDO(3, 1 - fg_Card.Status.DO[2]);
      this.refreshGFX(false);
    }

    private void bttnTestDO4_Click(object sender, EventArgs e)
    {
      fg_Card.SetDO(4, 1 - fg_Card.Status.DO[3]);
      this.refreshGFX(false);
    }

    private void bttnTestDO5_Click(object sender, EventArgs e)
    {
      fg_Card.SetDO(5, 1 - fg_Card.Status.DO[4]);
      this.refreshGFX(false);
    }

    private void bttnTestDO6_Click(object sender, EventArgs e)
    {
      fg_Card.SetDO(6, 1 - fg_Card.Status.DO[5]);
      this.refreshGFX(false);
    }

    private void bttnTestDO7_Click(object sender, EventArgs e)
    {
      fg_Card.SetDO(7, 1 - fg_Card.Status.DO[6]);
      this.refreshGFX(false);
    }

    private void bttnTestDO8_Click(object sender, EventArgs e)
    {
      fg_Card.SetDO(8, 1 - fg_Card.Status.DO[7]);
      this.refreshGFX(false);
    }

    /// <summary>
    /// Sends the stored 0–255 test value to analog output 1. The valAO labels update only on the
    /// next timer read, because refreshGFX(false) skips them.
    /// </summary>
    private void bttnTestAO1_Click(object sender, EventArgs e)
    {
      fg_Card.SetAO(1, ao1Testval);
      this.refreshGFX(false);
    }

    private void bttnTestAO2_Click(object sender, EventArgs e)
    {
      fg_Card.SetAO(2, ao2Testval);
      this.refreshGFX(false);
    }

    /// <summary>
    /// The timer is paused around the reset and always re-enabled afterwards, even if it was off
    /// before the click.
    /// </summary>
    private void bttnClearCtr1_Click(object sender, EventArgs e)
    {
      this.tmrRefresh.Enabled = false;
      fg_Card.ResetCtr(1);
      this.refreshGFX(false);
      this.tmrRefresh.Enabled = true;
    }

    private void bttnClearCtr2_Click(object sender, EventArgs e)
    {
      this.tmrRefresh.Enabled = false;
      fg_Card.ResetCtr(2);
      this.refreshGFX(false);
      this.tmrRefresh.Enabled = true;
    }

    /// <summary>
    /// components owns the tooltip and the timer, so disposing it also stops the refresh timer.
    /// </summary>
    protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: tableLayoutPanel3 is the outer grid holding the selection, output,
		/// analog, counter and input groups, with texts and positions loaded from the form's
		/// resources. The OK button is also the CancelButton with DialogResult Cancel, so Escape
		/// closes the form.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(KConfigForm));
      this.bttnOK = new System.Windows.Forms.Button();
      this.listBox1 = new System.Windows.Forms.ListBox();
      this.bttnSave = new System.Windows.Forms.Button();
      this.nudDO1 = new System.Windows.Forms.NumericUpDown();
      this.nudDO2 = new System.Windows.Forms.NumericUpDown();
      this.nudDO3 = new System.Windows.Forms.NumericUpDown();
      this.nudDO4 = new System.Windows.Forms.NumericUpDown();
      this.nudDO5 = new System.Windows.Forms.NumericUpDown();
      this.nudDO6 = new System.Windows.Forms.NumericUpDown();
      this.nudDO7 = new System.Windows.Forms.NumericUpDown();
      this.nudDO8 = new System.Windows.Forms.NumericUpDown();
      this.chkEnableCard = new System.Windows.Forms.CheckBox();
      this.lblOut8 = new System.Windows.Forms.Label();
      this.lblOut7 = new System.Windows.Forms.Label();
      this.lblOut6 = new System.Windows.Forms.Label();
      this.lblOut5 = new System.Windows.Forms.Label();
      this.lblOut4 = new System.Windows.Forms.Label();
      this.lblOut3 = new System.Windows.Forms.Label();
      this.lblOut2 = new System.Windows.Forms.Label();
      this.lblOut1 = new System.Windows.Forms.Label();
      this.lblSec1 = new System.Windows.Forms.Label();
      this.lblSec2 = new System.Windows.Forms.Label();
      this.lblSec3 = new System.Windows.Forms.Label();
      this.lblSec4 = new System.Windows.Forms.Label();
      this.lblSec5 = new System.Windows.Forms.Label();
      this.lblSec6 = new System.Windows.Forms.Label();
      this.lblSec7 = new System.Windows.Forms.Label();
      this.lblSec8 = new System.Windows.Forms.Label();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.bttnTestDO1 = new System.Windows.Forms.Button();
      this.bttnTestDO2 = new System.Windows.Forms.Button();
      this.bttnTestDO3 = new System.Windows.Forms.Button();
      this.bttnTestDO4 = new System.Windows.Forms.Button();
      this.bttnTestDO5 = new System.Windows.Forms.Button();
      this.bttnTestDO6 = new System.Windows.Forms.Button();
      this.bttnTestDO7 = new System.Windows.Forms.Button();
      this.bttnTestDO8 = new System.Windows.Forms.Button();
      this.bttnClearCtr1 = new System.Windows.Forms.Button();
      this.bttnClearCtr2 = new System.Windows.Forms.Button();
      this.lblIn1 = new System.Windows.Forms.Label();
      this.lblIn2 = new System.Windows.Forms.Label();
      this.lblIn3 = new System.Windows.Forms.Label();
      this.lblIn4 = new System.Windows.Forms.Label();
      this.lblIn5 = new System.Windows.Forms.Label();
      this.valCtr1 = new System.Windows.Forms.Label();
      this.valCtr2 = new System.Windows.Forms.Label();
      this.valAO1 = new System.Windows.Forms.Label();
      this.valAO2 = new System.Windows.Forms.Label();
      this.valAI1 = new System.Windows.Forms.Label();
      this.valAI2 = new System.Windows.Forms.Label();
      this.nudAO1 = new System.Windows.Forms.NumericUpDown();
      this.bttnTestAO1 = new System.Windows.Forms.Button();
      this.bttnTestAO2 = new System.Windows.Forms.Button();
      this.nudAO2 = new System.Windows.Forms.NumericUpDown();
      this.gbxDigOuts = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.lblCtr1 = new System.Windows.Forms.Label();
      this.lblCtr2 = new System.Windows.Forms.Label();
      this.gbxDigIns = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
      this.gbxAnaOuts = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
      this.lblAO2Test = new System.Windows.Forms.Label();
      this.lblAO1Test = new System.Windows.Forms.Label();
      this.lblAO2 = new System.Windows.Forms.Label();
      this.lblAO1 = new System.Windows.Forms.Label();
      this.lblAI2 = new System.Windows.Forms.Label();
      this.lblAI1 = new System.Windows.Forms.Label();
      this.gbxSelect = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.gbxAnaIns = new System.Windows.Forms.GroupBox();
      this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
      this.panel1 = new System.Windows.Forms.Panel();
      this.gbxCounters = new System.Windows.Forms.GroupBox();
      this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
      ((System.ComponentModel.ISupportInitialize)(this.nudDO1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO2)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO3)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO4)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO5)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO6)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO7)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO8)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudAO1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudAO2)).BeginInit();
      this.gbxDigOuts.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.gbxDigIns.SuspendLayout();
      this.tableLayoutPanel4.SuspendLayout();
      this.tableLayoutPanel5.SuspendLayout();
      this.gbxAnaOuts.SuspendLayout();
      this.tableLayoutPanel6.SuspendLayout();
      this.gbxSelect.SuspendLayout();
      this.tableLayoutPanel2.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.gbxAnaIns.SuspendLayout();
      this.tableLayoutPanel7.SuspendLayout();
      this.panel1.SuspendLayout();
      this.gbxCounters.SuspendLayout();
      this.SuspendLayout();
      // 
      // bttnOK
      // 
      resources.ApplyResources(this.bttnOK, "bttnOK");
      this.bttnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.bttnOK.Name = "bttnOK";
      this.bttnOK.UseVisualStyleBackColor = true;
      this.bttnOK.Click += new System.EventHandler(this.bttnOK_Click);
      // 
      // listBox1
      // 
      resources.ApplyResources(this.listBox1, "listBox1");
      this.listBox1.Name = "listBox1";
      this.toolTip1.SetToolTip(this.listBox1, resources.GetString("listBox1.ToolTip"));
      this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
      // 
      // bttnSave
      // 
      resources.ApplyResources(this.bttnSave, "bttnSave");
      this.bttnSave.Name = "bttnSave";
      this.toolTip1.SetToolTip(this.bttnSave, resources.GetString("bttnSave.ToolTip"));
      this.bttnSave.UseVisualStyleBackColor = true;
      this.bttnSave.Click += new System.EventHandler(this.bttnSave_Click);
      // 
      // nudDO1
      // 
      resources.ApplyResources(this.nudDO1, "nudDO1");
      this.nudDO1.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.nudDO1.Name = "nudDO1";
      this.toolTip1.SetToolTip(this.nudDO1, resources.GetString("nudDO1.ToolTip"));
      this.nudDO1.ValueChanged += new System.EventHandler(this.nudDO1_ValueChanged);
      // 
      // nudDO2
      // 
      resources.ApplyResources(this.nudDO2, "nudDO2");
      this.nudDO2.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.nudDO2.Name = "nudDO2";
      this.toolTip1.SetToolTip(this.nudDO2, resources.GetString("nudDO2.ToolTip"));
      this.nudDO2.ValueChanged += new System.EventHandler(this.nudDO2_ValueChanged);
      // 
      // nudDO3
      // 
      resources.ApplyResources(this.nudDO3, "nudDO3");
      this.nudDO3.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.nudDO3.Name = "nudDO3";
      this.toolTip1.SetToolTip(this.nudDO3, resources.GetString("nudDO3.ToolTip"));
      this.nudDO3.ValueChanged += new System.EventHandler(this.nudDO3_ValueChanged);
      // 
      // nudDO4
      // 
      resources.ApplyResources(this.nudDO4, "nudDO4");
      this.nudDO4.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.nudDO4.Name = "nudDO4";
      this.toolTip1.SetToolTip(this.nudDO4, resources.GetString("nudDO4.ToolTip"));
      this.nudDO4.ValueChanged += new System.EventHandler(this.nudDO4_ValueChanged);
      // 
      // nudDO5
      // 
      resources.ApplyResources(this.nudDO5, "nudDO5");
      this.nudDO5.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.nudDO5.Name = "nudDO5";
      this.toolTip1.SetToolTip(this.nudDO5, resources.GetString("nudDO5.ToolTip"));
      this.nudDO5.ValueChanged += new System.EventHandler(this.nudDO5_ValueChanged);
      // 
      // nudDO6
      // 
      resources.ApplyResources(this.nudDO6, "nudDO6");
      this.nudDO6.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.nudDO6.Name = "nudDO6";
      this.toolTip1.SetToolTip(this.nudDO6, resources.GetString("nudDO6.ToolTip"));
      this.nudDO6.ValueChanged += new System.EventHandler(this.nudDO6_ValueChanged);
      // 
      // nudDO7
      // 
      resources.ApplyResources(this.nudDO7, "nudDO7");
      this.nudDO7.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.nudDO7.Name = "nudDO7";
      this.toolTip1.SetToolTip(this.nudDO7, resources.GetString("nudDO7.ToolTip"));
      this.nudDO7.ValueChanged += new System.EventHandler(this.nudDO7_ValueChanged);
      // 
      // nudDO8
      // 
      resources.ApplyResources(this.nudDO8, "nudDO8");
      this.nudDO8.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
      this.nudDO8.Name = "nudDO8";
      this.toolTip1.SetToolTip(this.nudDO8, resources.GetString("nudDO8.ToolTip"));
      this.nudDO8.ValueChanged += new System.EventHandler(this.nudDO8_ValueChanged);
      // 
      // chkEnableCard
      // 
      resources.ApplyResources(this.chkEnableCard, "chkEnableCard");
      this.chkEnableCard.Name = "chkEnableCard";
      this.toolTip1.SetToolTip(this.chkEnableCard, resources.GetString("chkEnableCard.ToolTip"));
      this.chkEnableCard.UseVisualStyleBackColor = true;
      this.chkEnableCard.CheckedChanged += new System.EventHandler(this.chkEnableCard_CheckedChanged);
      // 
      // lblOut8
      // 
      resources.ApplyResources(this.lblOut8, "lblOut8");
      this.lblOut8.BackColor = System.Drawing.Color.DarkGray;
      this.lblOut8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblOut8.Name = "lblOut8";
      this.toolTip1.SetToolTip(this.lblOut8, resources.GetString("lblOut8.ToolTip"));
      // 
      // lblOut7
      // 
      resources.ApplyResources(this.lblOut7, "lblOut7");
      this.lblOut7.BackColor = System.Drawing.Color.DarkGray;
      this.lblOut7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblOut7.Name = "lblOut7";
      this.toolTip1.SetToolTip(this.lblOut7, resources.GetString("lblOut7.ToolTip"));
      // 
      // lblOut6
      // 
      resources.ApplyResources(this.lblOut6, "lblOut6");
      this.lblOut6.BackColor = System.Drawing.Color.DarkGray;
      this.lblOut6.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblOut6.Name = "lblOut6";
      this.toolTip1.SetToolTip(this.lblOut6, resources.GetString("lblOut6.ToolTip"));
      // 
      // lblOut5
      // 
      resources.ApplyResources(this.lblOut5, "lblOut5");
      this.lblOut5.BackColor = System.Drawing.Color.DarkGray;
      this.lblOut5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblOut5.Name = "lblOut5";
      this.toolTip1.SetToolTip(this.lblOut5, resources.GetString("lblOut5.ToolTip"));
      // 
      // lblOut4
      // 
      resources.ApplyResources(this.lblOut4, "lblOut4");
      this.lblOut4.BackColor = System.Drawing.Color.DarkGray;
      this.lblOut4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblOut4.Name = "lblOut4";
      this.toolTip1.SetToolTip(this.lblOut4, resources.GetString("lblOut4.ToolTip"));
      // 
      // lblOut3
      // 
      resources.ApplyResources(this.lblOut3, "lblOut3");
      this.lblOut3.BackColor = System.Drawing.Color.DarkGray;
      this.lblOut3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblOut3.Name = "lblOut3";
      this.toolTip1.SetToolTip(this.lblOut3, resources.GetString("lblOut3.ToolTip"));
      // 
      // lblOut2
      // 
      resources.ApplyResources(this.lblOut2, "lblOut2");
      this.lblOut2.BackColor = System.Drawing.Color.DarkGray;
      this.lblOut2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblOut2.Name = "lblOut2";
      this.toolTip1.SetToolTip(this.lblOut2, resources.GetString("lblOut2.ToolTip"));
      // 
      // lblOut1
      // 
      resources.ApplyResources(this.lblOut1, "lblOut1");
      this.lblOut1.BackColor = System.Drawing.Color.DarkGray;
      this.lblOut1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblOut1.Name = "lblOut1";
      this.toolTip1.SetToolTip(this.lblOut1, resources.GetString("lblOut1.ToolTip"));
      // 
      // lblSec1
      // 
      resources.ApplyResources(this.lblSec1, "lblSec1");
      this.lblSec1.Name = "lblSec1";
      // 
      // lblSec2
      // 
      resources.ApplyResources(this.lblSec2, "lblSec2");
      this.lblSec2.Name = "lblSec2";
      // 
      // lblSec3
      // 
      resources.ApplyResources(this.lblSec3, "lblSec3");
      this.lblSec3.Name = "lblSec3";
      // 
      // lblSec4
      // 
      resources.ApplyResources(this.lblSec4, "lblSec4");
      this.lblSec4.Name = "lblSec4";
      // 
      // lblSec5
      // 
      resources.ApplyResources(this.lblSec5, "lblSec5");
      this.lblSec5.Name = "lblSec5";
      // 
      // lblSec6
      // 
      resources.ApplyResources(this.lblSec6, "lblSec6");
      this.lblSec6.Name = "lblSec6";
      // 
      // lblSec7
      // 
      resources.ApplyResources(this.lblSec7, "lblSec7");
      this.lblSec7.Name = "lblSec7";
      // 
      // lblSec8
      // 
      resources.ApplyResources(this.lblSec8, "lblSec8");
      this.lblSec8.Name = "lblSec8";
      // 
      // bttnTestDO1
      // 
      resources.ApplyResources(this.bttnTestDO1, "bttnTestDO1");
      this.bttnTestDO1.Name = "bttnTestDO1";
      this.toolTip1.SetToolTip(this.bttnTestDO1, resources.GetString("bttnTestDO1.ToolTip"));
      this.bttnTestDO1.UseVisualStyleBackColor = true;
      this.bttnTestDO1.Click += new System.EventHandler(this.bttnTestDO1_Click);
      // 
      // bttnTestDO2
      // 
      resources.ApplyResources(this.bttnTestDO2, "bttnTestDO2");
      this.bttnTestDO2.Name = "bttnTestDO2";
      this.toolTip1.SetToolTip(this.bttnTestDO2, resources.GetString("bttnTestDO2.ToolTip"));
      this.bttnTestDO2.UseVisualStyleBackColor = true;
      this.bttnTestDO2.Click += new System.EventHandler(this.bttnTestDO2_Click);
      // 
      // bttnTestDO3
      // 
      resources.ApplyResources(this.bttnTestDO3, "bttnTestDO3");
      this.bttnTestDO3.Name = "bttnTestDO3";
      this.toolTip1.SetToolTip(this.bttnTestDO3, resources.GetString("bttnTestDO3.ToolTip"));
      this.bttnTestDO3.UseVisualStyleBackColor = true;
      this.bttnTestDO3.Click += new System.EventHandler(this.bttnTestDO3_Click);
      // 
      // bttnTestDO4
      // 
      resources.ApplyResources(this.bttnTestDO4, "bttnTestDO4");
      this.bttnTestDO4.Name = "bttnTestDO4";
      this.toolTip1.SetToolTip(this.bttnTestDO4, resources.GetString("bttnTestDO4.ToolTip"));
      this.bttnTestDO4.UseVisualStyleBackColor = true;
      this.bttnTestDO4.Click += new System.EventHandler(this.bttnTestDO4_Click);
      // 
      // bttnTestDO5
      // 
      resources.ApplyResources(this.bttnTestDO5, "bttnTestDO5");
      this.bttnTestDO5.Name = "bttnTestDO5";
      this.toolTip1.SetToolTip(this.bttnTestDO5, resources.GetString("bttnTestDO5.ToolTip"));
      this.bttnTestDO5.UseVisualStyleBackColor = true;
      this.bttnTestDO5.Click += new System.EventHandler(this.bttnTestDO5_Click);
      // 
      // bttnTestDO6
      // 
      resources.ApplyResources(this.bttnTestDO6, "bttnTestDO6");
      this.bttnTestDO6.Name = "bttnTestDO6";
      this.toolTip1.SetToolTip(this.bttnTestDO6, resources.GetString("bttnTestDO6.ToolTip"));
      this.bttnTestDO6.UseVisualStyleBackColor = true;
      this.bttnTestDO6.Click += new System.EventHandler(this.bttnTestDO6_Click);
      // 
      // bttnTestDO7
      // 
      resources.ApplyResources(this.bttnTestDO7, "bttnTestDO7");
      this.bttnTestDO7.Name = "bttnTestDO7";
      this.toolTip1.SetToolTip(this.bttnTestDO7, resources.GetString("bttnTestDO7.ToolTip"));
      this.bttnTestDO7.UseVisualStyleBackColor = true;
      this.bttnTestDO7.Click += new System.EventHandler(this.bttnTestDO7_Click);
      // 
      // bttnTestDO8
      // 
      resources.ApplyResources(this.bttnTestDO8, "bttnTestDO8");
      this.bttnTestDO8.Name = "bttnTestDO8";
      this.toolTip1.SetToolTip(this.bttnTestDO8, resources.GetString("bttnTestDO8.ToolTip"));
      this.bttnTestDO8.UseVisualStyleBackColor = true;
      this.bttnTestDO8.Click += new System.EventHandler(this.bttnTestDO8_Click);
      // 
      // bttnClearCtr1
      // 
      resources.ApplyResources(this.bttnClearCtr1, "bttnClearCtr1");
      this.bttnClearCtr1.Name = "bttnClearCtr1";
      this.toolTip1.SetToolTip(this.bttnClearCtr1, resources.GetString("bttnClearCtr1.ToolTip"));
      this.bttnClearCtr1.UseVisualStyleBackColor = true;
      this.bttnClearCtr1.Click += new System.EventHandler(this.bttnClearCtr1_Click);
      // 
      // bttnClearCtr2
      // 
      resources.ApplyResources(this.bttnClearCtr2, "bttnClearCtr2");
      this.bttnClearCtr2.Name = "bttnClearCtr2";
      this.toolTip1.SetToolTip(this.bttnClearCtr2, resources.GetString("bttnClearCtr2.ToolTip"));
      this.bttnClearCtr2.UseVisualStyleBackColor = true;
      this.bttnClearCtr2.Click += new System.EventHandler(this.bttnClearCtr2_Click);
      // 
      // lblIn1
      // 
      resources.ApplyResources(this.lblIn1, "lblIn1");
      this.lblIn1.BackColor = System.Drawing.Color.DarkGray;
      this.lblIn1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblIn1.Name = "lblIn1";
      this.toolTip1.SetToolTip(this.lblIn1, resources.GetString("lblIn1.ToolTip"));
      // 
      // lblIn2
      // 
      resources.ApplyResources(this.lblIn2, "lblIn2");
      this.lblIn2.BackColor = System.Drawing.Color.DarkGray;
      this.lblIn2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblIn2.Name = "lblIn2";
      this.toolTip1.SetToolTip(this.lblIn2, resources.GetString("lblIn2.ToolTip"));
      // 
      // lblIn3
      // 
      resources.ApplyResources(this.lblIn3, "lblIn3");
      this.lblIn3.BackColor = System.Drawing.Color.DarkGray;
      this.lblIn3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblIn3.Name = "lblIn3";
      this.toolTip1.SetToolTip(this.lblIn3, resources.GetString("lblIn3.ToolTip"));
      // 
      // lblIn4
      // 
      resources.ApplyResources(this.lblIn4, "lblIn4");
      this.lblIn4.BackColor = System.Drawing.Color.DarkGray;
      this.lblIn4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblIn4.Name = "lblIn4";
      this.toolTip1.SetToolTip(this.lblIn4, resources.GetString("lblIn4.ToolTip"));
      // 
      // lblIn5
      // 
      resources.ApplyResources(this.lblIn5, "lblIn5");
      this.lblIn5.BackColor = System.Drawing.Color.DarkGray;
      this.lblIn5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.lblIn5.Name = "lblIn5";
      this.toolTip1.SetToolTip(this.lblIn5, resources.GetString("lblIn5.ToolTip"));
      // 
      // valCtr1
      // 
      resources.ApplyResources(this.valCtr1, "valCtr1");
      this.valCtr1.BackColor = System.Drawing.SystemColors.Window;
      this.valCtr1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.valCtr1.Name = "valCtr1";
      this.toolTip1.SetToolTip(this.valCtr1, resources.GetString("valCtr1.ToolTip"));
      // 
      // valCtr2
      // 
      resources.ApplyResources(this.valCtr2, "valCtr2");
      this.valCtr2.BackColor = System.Drawing.SystemColors.Window;
      this.valCtr2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.valCtr2.Name = "valCtr2";
      this.toolTip1.SetToolTip(this.valCtr2, resources.GetString("valCtr2.ToolTip"));
      // 
      // valAO1
      // 
      resources.ApplyResources(this.valAO1, "valAO1");
      this.valAO1.BackColor = System.Drawing.SystemColors.Window;
      this.valAO1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.valAO1.Name = "valAO1";
      this.toolTip1.SetToolTip(this.valAO1, resources.GetString("valAO1.ToolTip"));
      // 
      // valAO2
      // 
      resources.ApplyResources(this.valAO2, "valAO2");
      this.valAO2.BackColor = System.Drawing.SystemColors.Window;
      this.valAO2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.valAO2.Name = "valAO2";
      this.toolTip1.SetToolTip(this.valAO2, resources.GetString("valAO2.ToolTip"));
      // 
      // valAI1
      // 
      resources.ApplyResources(this.valAI1, "valAI1");
      this.valAI1.BackColor = System.Drawing.SystemColors.Window;
      this.valAI1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.valAI1.Name = "valAI1";
      this.toolTip1.SetToolTip(this.valAI1, resources.GetString("valAI1.ToolTip"));
      // 
      // valAI2
      // 
      resources.ApplyResources(this.valAI2, "valAI2");
      this.valAI2.BackColor = System.Drawing.SystemColors.Window;
      this.valAI2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.valAI2.Name = "valAI2";
      this.toolTip1.SetToolTip(this.valAI2, resources.GetString("valAI2.ToolTip"));
      // 
      // nudAO1
      // 
      resources.ApplyResources(this.nudAO1, "nudAO1");
      this.nudAO1.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.nudAO1.Name = "nudAO1";
      this.toolTip1.SetToolTip(this.nudAO1, resources.GetString("nudAO1.ToolTip"));
      this.nudAO1.ValueChanged += new System.EventHandler(this.nudAO1_ValueChanged);
      // 
      // bttnTestAO1
      // 
      resources.ApplyResources(this.bttnTestAO1, "bttnTestAO1");
      this.bttnTestAO1.Name = "bttnTestAO1";
      this.toolTip1.SetToolTip(this.bttnTestAO1, resources.GetString("bttnTestAO1.ToolTip"));
      this.bttnTestAO1.UseVisualStyleBackColor = true;
      this.bttnTestAO1.Click += new System.EventHandler(this.bttnTestAO1_Click);
      // 
      // bttnTestAO2
      // 
      resources.ApplyResources(this.bttnTestAO2, "bttnTestAO2");
      this.bttnTestAO2.Name = "bttnTestAO2";
      this.toolTip1.SetToolTip(this.bttnTestAO2, resources.GetString("bttnTestAO2.ToolTip"));
      this.bttnTestAO2.UseVisualStyleBackColor = true;
      this.bttnTestAO2.Click += new System.EventHandler(this.bttnTestAO2_Click);
      // 
      // nudAO2
      // 
      resources.ApplyResources(this.nudAO2, "nudAO2");
      this.nudAO2.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
      this.nudAO2.Name = "nudAO2";
      this.toolTip1.SetToolTip(this.nudAO2, resources.GetString("nudAO2.ToolTip"));
      this.nudAO2.ValueChanged += new System.EventHandler(this.nudAO2_ValueChanged);
      // 
      // gbxDigOuts
      // 
      resources.ApplyResources(this.gbxDigOuts, "gbxDigOuts");
      this.gbxDigOuts.Controls.Add(this.tableLayoutPanel1);
      this.gbxDigOuts.Name = "gbxDigOuts";
      this.tableLayoutPanel3.SetRowSpan(this.gbxDigOuts, 3);
      this.gbxDigOuts.TabStop = false;
      // 
      // tableLayoutPanel1
      // 
      resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
      this.tableLayoutPanel1.Controls.Add(this.bttnTestDO1, 0, 0);
      this.tableLayoutPanel1.Controls.Add(this.bttnTestDO8, 0, 7);
      this.tableLayoutPanel1.Controls.Add(this.bttnTestDO2, 0, 1);
      this.tableLayoutPanel1.Controls.Add(this.bttnTestDO3, 0, 2);
      this.tableLayoutPanel1.Controls.Add(this.bttnTestDO7, 0, 6);
      this.tableLayoutPanel1.Controls.Add(this.bttnTestDO4, 0, 3);
      this.tableLayoutPanel1.Controls.Add(this.bttnTestDO5, 0, 4);
      this.tableLayoutPanel1.Controls.Add(this.bttnTestDO6, 0, 5);
      this.tableLayoutPanel1.Controls.Add(this.lblOut1, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.lblSec8, 3, 7);
      this.tableLayoutPanel1.Controls.Add(this.lblSec3, 3, 2);
      this.tableLayoutPanel1.Controls.Add(this.lblSec7, 3, 6);
      this.tableLayoutPanel1.Controls.Add(this.lblOut2, 1, 1);
      this.tableLayoutPanel1.Controls.Add(this.lblSec6, 3, 5);
      this.tableLayoutPanel1.Controls.Add(this.lblSec4, 3, 3);
      this.tableLayoutPanel1.Controls.Add(this.lblSec5, 3, 4);
      this.tableLayoutPanel1.Controls.Add(this.lblOut3, 1, 2);
      this.tableLayoutPanel1.Controls.Add(this.lblOut8, 1, 7);
      this.tableLayoutPanel1.Controls.Add(this.lblSec1, 3, 0);
      this.tableLayoutPanel1.Controls.Add(this.lblSec2, 3, 1);
      this.tableLayoutPanel1.Controls.Add(this.lblOut4, 1, 3);
      this.tableLayoutPanel1.Controls.Add(this.lblOut5, 1, 4);
      this.tableLayoutPanel1.Controls.Add(this.lblOut6, 1, 5);
      this.tableLayoutPanel1.Controls.Add(this.lblOut7, 1, 6);
      this.tableLayoutPanel1.Controls.Add(this.nudDO1, 2, 0);
      this.tableLayoutPanel1.Controls.Add(this.nudDO2, 2, 1);
      this.tableLayoutPanel1.Controls.Add(this.nudDO3, 2, 2);
      this.tableLayoutPanel1.Controls.Add(this.nudDO4, 2, 3);
      this.tableLayoutPanel1.Controls.Add(this.nudDO5, 2, 4);
      this.tableLayoutPanel1.Controls.Add(this.nudDO6, 2, 5);
      this.tableLayoutPanel1.Controls.Add(this.nudDO7, 2, 6);
      this.tableLayoutPanel1.Controls.Add(this.nudDO8, 2, 7);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      // 
      // lblCtr1
      // 
      resources.ApplyResources(this.lblCtr1, "lblCtr1");
      this.lblCtr1.Name = "lblCtr1";
      // 
      // lblCtr2
      // 
      resources.ApplyResources(this.lblCtr2, "lblCtr2");
      this.lblCtr2.Name = "lblCtr2";
      // 
      // gbxDigIns
      // 
      resources.ApplyResources(this.gbxDigIns, "gbxDigIns");
      this.gbxDigIns.Controls.Add(this.tableLayoutPanel4);
      this.gbxDigIns.Name = "gbxDigIns";
      this.gbxDigIns.TabStop = false;
      // 
      // tableLayoutPanel4
      // 
      resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
      this.tableLayoutPanel4.Controls.Add(this.lblIn1, 0, 0);
      this.tableLayoutPanel4.Controls.Add(this.lblIn2, 1, 0);
      this.tableLayoutPanel4.Controls.Add(this.lblIn3, 2, 0);
      this.tableLayoutPanel4.Controls.Add(this.lblIn4, 3, 0);
      this.tableLayoutPanel4.Controls.Add(this.lblIn5, 4, 0);
      this.tableLayoutPanel4.Name = "tableLayoutPanel4";
      // 
      // tableLayoutPanel5
      // 
      resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
      this.tableLayoutPanel5.Controls.Add(this.bttnClearCtr1, 0, 0);
      this.tableLayoutPanel5.Controls.Add(this.lblCtr2, 2, 1);
      this.tableLayoutPanel5.Controls.Add(this.bttnClearCtr2, 0, 1);
      this.tableLayoutPanel5.Controls.Add(this.valCtr2, 1, 1);
      this.tableLayoutPanel5.Controls.Add(this.valCtr1, 1, 0);
      this.tableLayoutPanel5.Controls.Add(this.lblCtr1, 2, 0);
      this.tableLayoutPanel5.Name = "tableLayoutPanel5";
      // 
      // gbxAnaOuts
      // 
      resources.ApplyResources(this.gbxAnaOuts, "gbxAnaOuts");
      this.gbxAnaOuts.Controls.Add(this.tableLayoutPanel6);
      this.gbxAnaOuts.Name = "gbxAnaOuts";
      this.gbxAnaOuts.TabStop = false;
      // 
      // tableLayoutPanel6
      // 
      resources.ApplyResources(this.tableLayoutPanel6, "tableLayoutPanel6");
      this.tableLayoutPanel6.Controls.Add(this.nudAO2, 0, 3);
      this.tableLayoutPanel6.Controls.Add(this.bttnTestAO1, 0, 0);
      this.tableLayoutPanel6.Controls.Add(this.nudAO1, 0, 1);
      this.tableLayoutPanel6.Controls.Add(this.bttnTestAO2, 0, 2);
      this.tableLayoutPanel6.Controls.Add(this.lblAO2Test, 1, 3);
      this.tableLayoutPanel6.Controls.Add(this.lblAO1Test, 1, 1);
      this.tableLayoutPanel6.Controls.Add(this.lblAO2, 2, 2);
      this.tableLayoutPanel6.Controls.Add(this.valAO1, 1, 0);
      this.tableLayoutPanel6.Controls.Add(this.lblAO1, 2, 0);
      this.tableLayoutPanel6.Controls.Add(this.valAO2, 1, 2);
      this.tableLayoutPanel6.Name = "tableLayoutPanel6";
      // 
      // lblAO2Test
      // 
      resources.ApplyResources(this.lblAO2Test, "lblAO2Test");
      this.tableLayoutPanel6.SetColumnSpan(this.lblAO2Test, 2);
      this.lblAO2Test.Name = "lblAO2Test";
      // 
      // lblAO1Test
      // 
      resources.ApplyResources(this.lblAO1Test, "lblAO1Test");
      this.tableLayoutPanel6.SetColumnSpan(this.lblAO1Test, 2);
      this.lblAO1Test.Name = "lblAO1Test";
      // 
      // lblAO2
      // 
      resources.ApplyResources(this.lblAO2, "lblAO2");
      this.lblAO2.Name = "lblAO2";
      // 
      // lblAO1
      // 
      resources.ApplyResources(this.lblAO1, "lblAO1");
      this.lblAO1.Name = "lblAO1";
      // 
      // lblAI2
      // 
      resources.ApplyResources(this.lblAI2, "lblAI2");
      this.lblAI2.Name = "lblAI2";
      // 
      // lblAI1
      // 
      resources.ApplyResources(this.lblAI1, "lblAI1");
      this.lblAI1.Name = "lblAI1";
      // 
      // gbxSelect
      // 
      resources.ApplyResources(this.gbxSelect, "gbxSelect");
      this.gbxSelect.Controls.Add(this.tableLayoutPanel2);
      this.gbxSelect.Name = "gbxSelect";
      this.gbxSelect.TabStop = false;
      // 
      // tableLayoutPanel2
      // 
      resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
      this.tableLayoutPanel2.Controls.Add(this.listBox1, 0, 0);
      this.tableLayoutPanel2.Controls.Add(this.chkEnableCard, 0, 1);
      this.tableLayoutPanel2.Name = "tableLayoutPanel2";
      // 
      // tableLayoutPanel3
      // 
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      this.tableLayoutPanel3.Controls.Add(this.gbxSelect, 0, 0);
      this.tableLayoutPanel3.Controls.Add(this.gbxDigOuts, 1, 0);
      this.tableLayoutPanel3.Controls.Add(this.gbxAnaOuts, 2, 0);
      this.tableLayoutPanel3.Controls.Add(this.gbxAnaIns, 2, 1);
      this.tableLayoutPanel3.Controls.Add(this.panel1, 0, 3);
      this.tableLayoutPanel3.Controls.Add(this.gbxDigIns, 1, 3);
      this.tableLayoutPanel3.Controls.Add(this.gbxCounters, 2, 2);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      // 
      // gbxAnaIns
      // 
      resources.ApplyResources(this.gbxAnaIns, "gbxAnaIns");
      this.gbxAnaIns.Controls.Add(this.tableLayoutPanel7);
      this.gbxAnaIns.Name = "gbxAnaIns";
      this.gbxAnaIns.TabStop = false;
      // 
      // tableLayoutPanel7
      // 
      resources.ApplyResources(this.tableLayoutPanel7, "tableLayoutPanel7");
      this.tableLayoutPanel7.Controls.Add(this.lblAI2, 1, 1);
      this.tableLayoutPanel7.Controls.Add(this.valAI1, 0, 0);
      this.tableLayoutPanel7.Controls.Add(this.valAI2, 0, 1);
      this.tableLayoutPanel7.Controls.Add(this.lblAI1, 1, 0);
      this.tableLayoutPanel7.Name = "tableLayoutPanel7";
      // 
      // panel1
      // 
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Controls.Add(this.bttnOK);
      this.panel1.Controls.Add(this.bttnSave);
      this.panel1.Name = "panel1";
      // 
      // gbxCounters
      // 
      resources.ApplyResources(this.gbxCounters, "gbxCounters");
      this.gbxCounters.Controls.Add(this.tableLayoutPanel5);
      this.gbxCounters.Name = "gbxCounters";
      this.tableLayoutPanel3.SetRowSpan(this.gbxCounters, 2);
      this.gbxCounters.TabStop = false;
      // 
      // tmrRefresh
      // 
      this.tmrRefresh.Enabled = true;
      this.tmrRefresh.Interval = 500;
      this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
      // 
      // KConfigForm
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.CancelButton = this.bttnOK;
      this.Controls.Add(this.tableLayoutPanel3);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "KConfigForm";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.K8055ConfigForm_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.nudDO1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO2)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO3)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO4)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO5)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO6)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO7)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudDO8)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudAO1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nudAO2)).EndInit();
      this.gbxDigOuts.ResumeLayout(false);
      this.gbxDigOuts.PerformLayout();
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.gbxDigIns.ResumeLayout(false);
      this.gbxDigIns.PerformLayout();
      this.tableLayoutPanel4.ResumeLayout(false);
      this.tableLayoutPanel5.ResumeLayout(false);
      this.tableLayoutPanel5.PerformLayout();
      this.gbxAnaOuts.ResumeLayout(false);
      this.gbxAnaOuts.PerformLayout();
      this.tableLayoutPanel6.ResumeLayout(false);
      this.tableLayoutPanel6.PerformLayout();
      this.gbxSelect.ResumeLayout(false);
      this.gbxSelect.PerformLayout();
      this.tableLayoutPanel2.ResumeLayout(false);
      this.tableLayoutPanel2.PerformLayout();
      this.tableLayoutPanel3.ResumeLayout(false);
      this.tableLayoutPanel3.PerformLayout();
      this.gbxAnaIns.ResumeLayout(false);
      this.tableLayoutPanel7.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      this.gbxCounters.ResumeLayout(false);
      this.gbxCounters.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

		}

    private void SetConfig()
    {
      // SelectedItem is compared by string equality against cardNames. The matched position, which
      // is the card address, becomes the index into KMain.g_Cards.
      int cardIndex = Array.IndexOf(cardNames, listBox1.SelectedItem);
      this.fg_Card = (cardIndex >= 0) ? KMain.g_Cards[cardIndex] : null;
      if (fg_Card != null)
      {
        // The timer stays off while the controls are loaded; the final lines re-enable it only
        // when a card is bound.
        this.tmrRefresh.Enabled = false;
        this.chkEnableCard.Checked = fg_Card.Enabled;
        this.bttnSave.Enabled = true;
        this.nudDO1.Value = fg_Card.DO1OffDelay;
        this.nudDO1.Enabled = true;
        this.nudDO2.Value = fg_Card.DO2OffDelay;
        this.nudDO2.Enabled = true;
        this.nudDO3.Value = fg_Card.DO3OffDelay;
        this.nudDO3.Enabled = true;
        this.nudDO4.Value = fg_Card.DO4OffDelay;
        this.nudDO4.Enabled = true;
        this.nudDO5.Value = fg_Card.DO5OffDelay;
        this.nudDO5.Enabled = true;
        this.nudDO6.Value = fg_Card.DO6OffDelay;
        this.nudDO6.Enabled = true;
        this.nudDO7.Value = fg_Card.DO7OffDelay;
        this.nudDO7.Enabled = true;
        this.nudDO8.Value = fg_Card.DO8OffDelay;
        this.nudDO8.Enabled = true;
        // Set only after all eight Value assignments, so their ValueChanged handlers see false and
        // do not write back.
        this.cardExists = true;
        // Passing the card's Enabled flag means an enabled card is read from hardware right away
        // instead of waiting for the first tick.
        this.refreshGFX(fg_Card.Enabled);
      }
      else
      {
        this.tmrRefresh.Enabled = false;
        this.chkEnableCard.Checked = false;
        this.bttnSave.Enabled = false;
        // With no card, the delays show 0 and are locked.
        this.nudDO1.Value = 0;
        this.nudDO1.Enabled = false;
        this.nudDO2.Value = 0;
        this.nudDO2.Enabled = false;
        this.nudDO3.Value = 0;
        this.nudDO3.Enabled = false;
        this.nudDO4.Value = 0;
        this.nudDO4.Enabled = false;
        this.nudDO5.Value = 0;
        this.nudDO5.Enabled = false;
        this.nudDO6.Value = 0;
        this.nudDO6.Enabled = false;
        this.nudDO7.Value = 0;
        this.nudDO7.Enabled = false;
        this.nudDO8.Value = 0;
        this.nudDO8.Enabled = false;
        this.cardExists = false;
        this.refreshGFX(false);
      }

      // The checkbox, test buttons and timer all follow cardExists, so with no card nothing can
      // reach fg_Card.
      this.chkEnableCard.Enabled = this.cardExists;
      this.setBttnStates(this.cardExists);
      this.tmrRefresh.Enabled = this.cardExists;
    }

    /// <summary>
    /// read selects whether the card is polled. With false, only the output lamps and counters are
    /// repainted from cached Status. Inputs, analog inputs and analog outputs keep their last shown
    /// values.
    /// </summary>
    private void refreshGFX(bool read)
    {
      // The live view needs both a bound card and an enabled card; otherwise everything is
      // blanked.
      if (cardExists && fg_Card.Enabled)
      {
        chkEnableCard.BackColor = Color.LightGreen;
        lblOut1.BackColor = (fg_Card.Status.DO[0] == 1) ? Color.LightGreen : Color.LightGray;
        lblOut2.BackColor = (fg_Card.Status.DO[1] == 1) ? Color.LightGreen : Color.LightGray;
        lblOut3.BackColor = (fg_Card.Status.DO[2] == 1) ? Color.LightGreen : Color.LightGray;
        lblOut4.BackColor = (fg_Card.Status.DO[3] == 1) ? Color.LightGreen : Color.LightGray;
        lblOut5.BackColor = (fg_Card.Status.DO[4] == 1) ? Color.LightGreen : Color.LightGray;
        lblOut6.BackColor = (fg_Card.Status.DO[5] == 1) ? Color.LightGreen : Color.LightGray;
        lblOut7.BackColor = (fg_Card.Status.DO[6] == 1) ? Color.LightGreen : Color.LightGray;
        lblOut8.BackColor = (fg_Card.Status.DO[7] == 1) ? Color.LightGreen : Color.LightGray;

        valCtr1.Text = fg_Card.Status.CTR[0].ToString();
        valCtr2.Text = fg_Card.Status.CTR[1].ToString();

        if (read)
        {
          // Read refreshes fg_Card.Status before the inputs and analog values below are shown.
          fg_Card.Read();
          
          lblIn1.BackColor = (fg_Card.Status.DI[0] == 1) ? Color.LightGreen : Color.LightGray;
          lblIn2.BackColor = (fg_Card.Status.DI[1] == 1) ? Color.LightGreen : Color.LightGray;
          lblIn3.BackColor = (fg_Card.Status.DI[2] == 1) ? Color.LightGreen : Color.LightGray;
          lblIn4.BackColor = (fg_Card.Status.DI[3] == 1) ? Color.LightGreen : Color.LightGray;
          lblIn5.BackColor = (fg_Card.Status.DI[4] == 1) ? Color.LightGreen : Color.LightGray;

          valAI1.Text = fg_Card.Status.AI[0].ToString();
          valAI2.Text = fg_Card.Status.AI[1].ToString();

          valAO1.Text = fg_Card.Status.AO[0].ToString();
          valAO2.Text = fg_Card.Status.AO[1].ToString();
        }
      }
      else
      {
        // Orange marks a checked box while the live view is blanked, i.e. no card is bound or the
        // card is not enabled.
        chkEnableCard.BackColor = chkEnableCard.Checked ? Color.Orange : SystemColors.Control;

        lblOut1.BackColor = SystemColors.Control;
        lblOut2.BackColor = SystemColors.Control;
        lblOut3.BackColor = SystemColors.Control;
        lblOut4.BackColor = SystemColors.Control;
        lblOut5.BackColor = SystemColors.Control;
        lblOut6.BackColor = SystemColors.Control;
        lblOut7.BackColor = SystemColors.Control;
        lblOut8.BackColor = SystemColors.Control;

        lblIn1.BackColor = SystemColors.Control;
        lblIn2.BackColor = SystemColors.Control;
        lblIn3.BackColor = SystemColors.Control;
        lblIn4.BackColor = SystemColors.Control;
        lblIn5.BackColor = SystemColors.Control;

        valCtr1.Text = "---";
        valCtr2.Text = "---";

        valAI1.Text = "---";
        valAI2.Text = "---";

        valAO1.Text = "---";
        valAO2.Text = "---";
      }
    }

    /// <summary>
    /// Enables or disables every button that talks to the card; the delay up-downs are handled
    /// separately in SetConfig.
    /// </summary>
    private void setBttnStates(bool en)
    {
      this.bttnTestDO1.Enabled = en;
      this.bttnTestDO2.Enabled = en;
      this.bttnTestDO3.Enabled = en;
      this.bttnTestDO4.Enabled = en;
      this.bttnTestDO5.Enabled = en;
      this.bttnTestDO6.Enabled = en;
      this.bttnTestDO7.Enabled = en;
      this.bttnTestDO8.Enabled = en;

      this.bttnTestAO1.Enabled = en;
      this.bttnTestAO2.Enabled = en;

      this.bttnClearCtr1.Enabled = en;
      this.bttnClearCtr2.Enabled = en;
    }
	}
}
