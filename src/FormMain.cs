/*
 * Main window that gathers the inputs for one run: an ODF list file, a tide file, an optional
 * waypoint file, an output file name, and a datum, state and state plane zone. Each browse button
 * or selection change stores its choice in a text box or on m_Utility, then calls
 * SetProcessButtonStatus. That method enables the Process button only when every required input is
 * present. Pressing Process passes m_Utility to ODFFinalize.Process. Status messages go to the
 * list box that the constructor hands to Utility as ProgressTextBox.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace FINALIZE
{
	public class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set from Utility.GetUtilityPtr() in the constructor; file dialogs, zone lists, the
		/// survey number, saved settings and status messages all go through it.
		/// </summary>
		private Utility m_Utility;





		private  GroupBox GroupODFFilename;
		private  GroupBox GroupTideFilename;

		private  TextBox TextODFFilename;
		private  TextBox TextTideFilename;
		private  Button ButtonTideBrowse;
		private  GroupBox GroupOutputFilename;
		private  TextBox TextOutputFilename;
		private  Button ButtonOutputBrowse;
		private  Panel PanelButtons;
		private  Button ButtonProcess;
		private  Button ButtonExit;


        private Label LabelTitle;
        private GroupBox GroupSurveyNumber;
		private  GroupBox GroupProgramStatus;
		private  NumericUpDown UpDownSurveyNumber;
        private  ListBox ListProgramStatus;
		private  Button ButtonODFBrowse;
        private Button ButtonTest;
        private GroupBox GroupWaypointFilename;
        private Button ButtonWaypointBrowse;
        private TextBox TextWaypointFilename;
        private CheckBox checkWaypoint;

        private GroupBox GroupSPZone;
        private ComboBox ComboDatum;
        private ComboBox ComboState;
        private ComboBox ComboZone;

        private System.ComponentModel.Container components = null;

		public FormMain()
		{
			InitializeComponent();
			m_Utility = Utility.GetUtilityPtr();

            // Matches checkWaypoint, which starts unchecked, so no waypoint file is required until
            // the box is ticked.
            m_Utility.UseWaypoints = false;

			m_Utility.ProgressTextBox = ListProgramStatus;
			// Assigning Value raises ValueChanged, which writes the same number back to m_Utility
			// and re-evaluates the Process button; a stored number above the control's Maximum of
			// 9999 would make this assignment throw.
			UpDownSurveyNumber.Value = m_Utility.SurveyNumber;


		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Settings are saved only on the disposing path, when the form is closed or
				// disposed from code, not from a finalizer.
				m_Utility.SaveDataValues();
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Besides layout, sets the starting state the handlers rely on: Process and the waypoint
		/// group disabled, the survey number group and Test button hidden, and the combos showing
		/// the placeholder texts Datum, State and Zone.
		/// </summary>
		private void InitializeComponent()
		{
            this.GroupSurveyNumber = new System.Windows.Forms.GroupBox();
            this.UpDownSurveyNumber = new System.Windows.Forms.NumericUpDown();
            this.GroupODFFilename = new System.Windows.Forms.GroupBox();
            this.ButtonODFBrowse = new System.Windows.Forms.Button();
            this.TextODFFilename = new System.Windows.Forms.TextBox();
            this.GroupTideFilename = new System.Windows.Forms.GroupBox();
            this.ButtonTideBrowse = new System.Windows.Forms.Button();
            this.TextTideFilename = new System.Windows.Forms.TextBox();
            this.GroupOutputFilename = new System.Windows.Forms.GroupBox();
            this.ButtonOutputBrowse = new System.Windows.Forms.Button();
            this.TextOutputFilename = new System.Windows.Forms.TextBox();
            this.GroupProgramStatus = new System.Windows.Forms.GroupBox();
            this.ListProgramStatus = new System.Windows.Forms.ListBox();
            this.PanelButtons = new System.Windows.Forms.Panel();
            this.ButtonExit = new System.Windows.Forms.Button();
            this.ButtonProcess = new System.Windows.Forms.Button();
            this.LabelTitle = new System.Windows.Forms.Label();
            this.ButtonTest = new System.Windows.Forms.Button();
            this.GroupWaypointFilename = new System.Windows.Forms.GroupBox();
            this.ButtonWaypointBrowse = new System.Windows.Forms.Button();
            this.TextWaypointFilename = new System.Windows.Forms.TextBox();
            this.checkWaypoint = new System.Windows.Forms.CheckBox();
            this.GroupSPZone = new System.Windows.Forms.GroupBox();
            this.ComboZone = new System.Windows.Forms.ComboBox();
            this.ComboState = new System.Windows.Forms.ComboBox();
            this.ComboDatum = new System.Windows.Forms.ComboBox();
            this.GroupSurveyNumber.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.UpDownSurveyNumber)).BeginInit();
            this.GroupODFFilename.SuspendLayout();
            this.GroupTideFilename.SuspendLayout();
            this.GroupOutputFilename.SuspendLayout();
            this.GroupProgramStatus.SuspendLayout();
            this.PanelButtons.SuspendLayout();
            this.GroupWaypointFilename.SuspendLayout();
            this.GroupSPZone.SuspendLayout();
            this.SuspendLayout();
            // 
            // GroupSurveyNumber
            // 
            this.GroupSurveyNumber.Controls.Add(this.UpDownSurveyNumber);
            this.GroupSurveyNumber.Location = new System.Drawing.Point(250, 400);
            this.GroupSurveyNumber.Name = "GroupSurveyNumber";
            this.GroupSurveyNumber.Size = new System.Drawing.Size(100, 80);
            this.GroupSurveyNumber.TabIndex = 0;
            this.GroupSurveyNumber.TabStop = false;
            this.GroupSurveyNumber.Text = "Survey Number";
            this.GroupSurveyNumber.Visible = false;
            // 
            // UpDownSurveyNumber
            // 
            this.UpDownSurveyNumber.BackColor = System.Drawing.Color.White;
            this.UpDownSurveyNumber.ForeColor = System.Drawing.Color.Black;
            this.UpDownSurveyNumber.Location = new System.Drawing.Point(20, 30);
            this.UpDownSurveyNumber.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.UpDownSurveyNumber.Name = "UpDownSurveyNumber";
            this.UpDownSurveyNumber.Size = new System.Drawing.Size(60, 20);
            this.UpDownSurveyNumber.TabIndex = 0;
            this.UpDownSurveyNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.UpDownSurveyNumber.ValueChanged += new System.EventHandler(this.UpDownSurveyNumber_ValueChanged);
            // 
            // GroupODFFilename
            // 
            this.GroupODFFilename.Controls.Add(this.ButtonODFBrowse);
            this.GroupODFFilename.Controls.Add(this.TextODFFilename);
            this.GroupODFFilename.Location = new System.Drawing.Point(10, 60);
            this.GroupODFFilename.Name = "GroupODFFilename";
            this.GroupODFFilename.Size = new System.Drawing.Size(570, 50);
            this.GroupODFFilename.TabIndex = 1;
            this.GroupODFFilename.TabStop = false;
            this.GroupODFFilename.Text = "ODF List Filename";
            // 
            // ButtonODFBrowse
            // 
            this.ButtonODFBrowse.Location = new System.Drawing.Point(480, 20);
            this.ButtonODFBrowse.Name = "ButtonODFBrowse";
            this.ButtonODFBrowse.Size = new System.Drawing.Size(75, 20);
            this.ButtonODFBrowse.TabIndex = 1;
            this.ButtonODFBrowse.Text = "Browse";
            this.ButtonODFBrowse.Click += new System.EventHandler(this.ButtonODFBrowse_Click);
            // 
            // TextODFFilename
            // 
            this.TextODFFilename.BackColor = System.Drawing.Color.White;
            this.TextODFFilename.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.TextODFFilename.ForeColor = System.Drawing.Color.Black;
            this.TextODFFilename.Location = new System.Drawing.Point(10, 20);
            this.TextODFFilename.Name = "TextODFFilename";
            this.TextODFFilename.ReadOnly = true;
            this.TextODFFilename.Size = new System.Drawing.Size(450, 20);
            this.TextODFFilename.TabIndex = 0;
            // 
            // GroupTideFilename
            // 
            this.GroupTideFilename.Controls.Add(this.ButtonTideBrowse);
            this.GroupTideFilename.Controls.Add(this.TextTideFilename);
            this.GroupTideFilename.Location = new System.Drawing.Point(10, 120);
            this.GroupTideFilename.Name = "GroupTideFilename";
            this.GroupTideFilename.Size = new System.Drawing.Size(570, 50);
            this.GroupTideFilename.TabIndex = 2;
            this.GroupTideFilename.TabStop = false;
            this.GroupTideFilename.Text = "Tide Data Filename";
            // 
            // ButtonTideBrowse
            // 
            this.ButtonTideBrowse.Location = new System.Drawing.Point(480, 20);
            this.ButtonTideBrowse.Name = "ButtonTideBrowse";
            this.ButtonTideBrowse.Size = new System.Drawing.Size(75, 20);
            this.ButtonTideBrowse.TabIndex = 1;
            this.ButtonTideBrowse.Text = "Browse";
            this.ButtonTideBrowse.Click += new System.EventHandler(this.ButtonTideBrowse_Click);
            // 
            // TextTideFilename
            // 
            this.TextTideFilename.BackColor = System.Drawing.Color.White;
            this.TextTideFilename.ForeColor = System.Drawing.Color.Black;
            this.TextTideFilename.Location = new System.Drawing.Point(10, 20);
            this.TextTideFilename.Name = "TextTideFilename";
            this.TextTideFilename.ReadOnly = true;
            this.TextTideFilename.Size = new System.Drawing.Size(450, 20);
            this.TextTideFilename.TabIndex = 0;
            // 
            // GroupOutputFilename
            // 
            this.GroupOutputFilename.Controls.Add(this.ButtonOutputBrowse);
            this.GroupOutputFilename.Controls.Add(this.TextOutputFilename);
            this.GroupOutputFilename.Location = new System.Drawing.Point(10, 280);
            this.GroupOutputFilename.Name = "GroupOutputFilename";
            this.GroupOutputFilename.Size = new System.Drawing.Size(570, 50);
            this.GroupOutputFilename.TabIndex = 3;
            this.GroupOutputFilename.TabStop = false;
            this.GroupOutputFilename.Text = "Output Filename";
            // 
            // ButtonOutputBrowse
            // 
            this.ButtonOutputBrowse.Location = new System.Drawing.Point(480, 20);
            this.ButtonOutputBrowse.Name = "ButtonOutputBrowse";
            this.ButtonOutputBrowse.Size = new System.Drawing.Size(75, 20);
            this.ButtonOutputBrowse.TabIndex = 1;
            this.ButtonOutputBrowse.Text = "Browse";
            this.ButtonOutputBrowse.Click += new System.EventHandler(this.ButtonOutputBrowse_Click);
            // 
            // TextOutputFilename
            // 
            this.TextOutputFilename.BackColor = System.Drawing.Color.White;
            this.TextOutputFilename.ForeColor = System.Drawing.Color.Black;
            this.TextOutputFilename.Location = new System.Drawing.Point(10, 20);
            this.TextOutputFilename.Name = "TextOutputFilename";
            this.TextOutputFilename.ReadOnly = true;
            this.TextOutputFilename.Size = new System.Drawing.Size(450, 20);
            this.TextOutputFilename.TabIndex = 0;
            // 
            // GroupProgramStatus
            // 
            this.GroupProgramStatus.Controls.Add(this.ListProgramStatus);
            this.GroupProgramStatus.Location = new System.Drawing.Point(10, 340);
            this.GroupProgramStatus.Name = "GroupProgramStatus";
            this.GroupProgramStatus.Size = new System.Drawing.Size(230, 140);
            this.GroupProgramStatus.TabIndex = 5;
            this.GroupProgramStatus.TabStop = false;
            this.GroupProgramStatus.Text = "Program Status";
            // 
            // ListProgramStatus
            // 
            this.ListProgramStatus.BackColor = System.Drawing.Color.White;
            this.ListProgramStatus.ForeColor = System.Drawing.Color.Black;
            this.ListProgramStatus.HorizontalScrollbar = true;
            this.ListProgramStatus.Location = new System.Drawing.Point(10, 20);
            this.ListProgramStatus.Name = "ListProgramStatus";
            this.ListProgramStatus.Size = new System.Drawing.Size(210, 108);
            this.ListProgramStatus.TabIndex = 0;
            // 
            // PanelButtons
            // 
            this.PanelButtons.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PanelButtons.Controls.Add(this.ButtonExit);
            this.PanelButtons.Controls.Add(this.ButtonProcess);
            this.PanelButtons.Location = new System.Drawing.Point(360, 400);
            this.PanelButtons.Name = "PanelButtons";
            this.PanelButtons.Size = new System.Drawing.Size(220, 80);
            this.PanelButtons.TabIndex = 6;
            // 
            // ButtonExit
            // 
            this.ButtonExit.Location = new System.Drawing.Point(60, 50);
            this.ButtonExit.Name = "ButtonExit";
            this.ButtonExit.Size = new System.Drawing.Size(100, 20);
            this.ButtonExit.TabIndex = 1;
            this.ButtonExit.Text = "Exit";
            this.ButtonExit.Click += new System.EventHandler(this.ButtonExit_Click);
            // 
            // ButtonProcess
            // 
            this.ButtonProcess.Enabled = false;
            this.ButtonProcess.Location = new System.Drawing.Point(10, 10);
            this.ButtonProcess.Name = "ButtonProcess";
            this.ButtonProcess.Size = new System.Drawing.Size(200, 20);
            this.ButtonProcess.TabIndex = 0;
            this.ButtonProcess.Text = " Create Output File of Corrected Data";
            this.ButtonProcess.Click += new System.EventHandler(this.ButtonProcess_Click);
            // 
            // LabelTitle
            // 
            this.LabelTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.LabelTitle.Font = new System.Drawing.Font("Cooper Black", 24F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.LabelTitle.ForeColor = System.Drawing.Color.Black;
            this.LabelTitle.Location = new System.Drawing.Point(10, 10);
            this.LabelTitle.Name = "LabelTitle";
            this.LabelTitle.Size = new System.Drawing.Size(570, 40);
            this.LabelTitle.TabIndex = 7;
            this.LabelTitle.Text = "SDF FINALIZE";
            this.LabelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ButtonTest
            // 
            this.ButtonTest.Location = new System.Drawing.Point(490, 20);
            this.ButtonTest.Name = "ButtonTest";
            this.ButtonTest.Size = new System.Drawing.Size(75, 20);
            this.ButtonTest.TabIndex = 8;
            this.ButtonTest.Text = "Test";
            this.ButtonTest.Visible = false;
            this.ButtonTest.Click += new System.EventHandler(this.ButtonTest_Click);
            // 
            // GroupWaypointFilename
            // 
            this.GroupWaypointFilename.Controls.Add(this.ButtonWaypointBrowse);
            this.GroupWaypointFilename.Controls.Add(this.TextWaypointFilename);
            this.GroupWaypointFilename.Enabled = false;
            this.GroupWaypointFilename.Location = new System.Drawing.Point(10, 200);
            this.GroupWaypointFilename.Name = "GroupWaypointFilename";
            this.GroupWaypointFilename.Size = new System.Drawing.Size(570, 50);
            this.GroupWaypointFilename.TabIndex = 9;
            this.GroupWaypointFilename.TabStop = false;
            this.GroupWaypointFilename.Text = "Waypoint Coordinate Filename";
            // 
            // ButtonWaypointBrowse
            // 
            this.ButtonWaypointBrowse.Location = new System.Drawing.Point(480, 20);
            this.ButtonWaypointBrowse.Name = "ButtonWaypointBrowse";
            this.ButtonWaypointBrowse.Size = new System.Drawing.Size(75, 20);
            this.ButtonWaypointBrowse.TabIndex = 1;
            this.ButtonWaypointBrowse.Text = "Browse";
            this.ButtonWaypointBrowse.Click += new System.EventHandler(this.ButtonWaypointBrowse_Click);
            // 
            // TextWaypointFilename
            // 
            this.TextWaypointFilename.BackColor = System.Drawing.Color.White;
            this.TextWaypointFilename.ForeColor = System.Drawing.Color.Black;
            this.TextWaypointFilename.Location = new System.Drawing.Point(10, 20);
            this.TextWaypointFilename.Name = "TextWaypointFilename";
            this.TextWaypointFilename.ReadOnly = true;
            this.TextWaypointFilename.Size = new System.Drawing.Size(450, 20);
            this.TextWaypointFilename.TabIndex = 0;
            // 
            // checkWaypoint
            // 
            this.checkWaypoint.Location = new System.Drawing.Point(10, 180);
            this.checkWaypoint.Name = "checkWaypoint";
            this.checkWaypoint.Size = new System.Drawing.Size(360, 20);
            this.checkWaypoint.TabIndex = 10;
            this.checkWaypoint.Text = "Include the Distance Along the Transect and the Cross Track Error";
            this.checkWaypoint.CheckedChanged += new System.EventHandler(this.checkWaypoint_CheckedChanged);
            // 
            // GroupSPZone
            // 
            this.GroupSPZone.Controls.Add(this.ComboZone);
            this.GroupSPZone.Controls.Add(this.ComboState);
            this.GroupSPZone.Controls.Add(this.ComboDatum);
            this.GroupSPZone.Location = new System.Drawing.Point(250, 340);
            this.GroupSPZone.Name = "GroupSPZone";
            this.GroupSPZone.Size = new System.Drawing.Size(330, 50);
            this.GroupSPZone.TabIndex = 11;
            this.GroupSPZone.TabStop = false;
            this.GroupSPZone.Text = "State Plane Zone";
            // 
            // ComboZone
            // 
            this.ComboZone.BackColor = System.Drawing.Color.White;
            this.ComboZone.ForeColor = System.Drawing.Color.Black;
            this.ComboZone.Location = new System.Drawing.Point(210, 20);
            this.ComboZone.Name = "ComboZone";
            this.ComboZone.Size = new System.Drawing.Size(110, 21);
            this.ComboZone.TabIndex = 2;
            this.ComboZone.Text = "Zone";
            this.ComboZone.SelectedIndexChanged += new System.EventHandler(this.ComboZone_SelectedIndexChanged);
            // 
            // ComboState
            // 
            this.ComboState.BackColor = System.Drawing.Color.White;
            this.ComboState.ForeColor = System.Drawing.Color.Black;
            this.ComboState.Items.AddRange(new object[] {
            "Alabama",
            "Alaska",
            "Arizona",
            "Arkansas",
            "California",
            "Colorado",
            "Connecticut",
            "Delaware",
            "Florida",
            "Georgia",
            "Hawaii",
            "Idaho",
            "Illinois",
            "Indiana",
            "Iowa",
            "Kansas",
            "Kentucky",
            "Louisiana",
            "Maine",
            "Maryland",
            "Massachusetts",
            "Michigan",
            "Minnesota",
            "Mississippi",
            "Missouri",
            "Montana",
            "Nebraska",
            "Nevada",
            "New Hampshire",
            "New Jersey",
            "New Mexico",
            "New York",
            "North Dakota",
            "North Carolina",
            "Ohio",
            "Oklahoma",
            "Oregon",
            "Pennsylvania",
            "Rhode Island",
            "South Carolina",
            "South Dakota",
            "Tennessee",
            "Texas",
            "Utah",
            "Vermont",
            "Virginia",
            "Washington",
            "West Virgina",
            "Wisconsin",
            "Wyoming"});
            this.ComboState.Location = new System.Drawing.Point(90, 20);
            this.ComboState.Name = "ComboState";
            this.ComboState.Size = new System.Drawing.Size(110, 21);
            this.ComboState.TabIndex = 1;
            this.ComboState.Text = "State";
            this.ComboState.SelectedIndexChanged += new System.EventHandler(this.ComboState_SelectedIndexChanged);
            // 
            // ComboDatum
            // 
            this.ComboDatum.BackColor = System.Drawing.Color.White;
            this.ComboDatum.ForeColor = System.Drawing.Color.Black;
            this.ComboDatum.Items.AddRange(new object[] {
            "NAD27",
            "NAD83"});
            this.ComboDatum.Location = new System.Drawing.Point(10, 20);
            this.ComboDatum.Name = "ComboDatum";
            this.ComboDatum.Size = new System.Drawing.Size(70, 21);
            this.ComboDatum.TabIndex = 0;
            this.ComboDatum.Text = "Datum";
            this.ComboDatum.SelectedIndexChanged += new System.EventHandler(this.ComboDatum_SelectedIndexChanged);
            // 
            // FormMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(592, 486);
            this.Controls.Add(this.GroupSPZone);
            this.Controls.Add(this.checkWaypoint);
            this.Controls.Add(this.GroupWaypointFilename);
            this.Controls.Add(this.ButtonTest);
            this.Controls.Add(this.LabelTitle);
            this.Controls.Add(this.PanelButtons);
            this.Controls.Add(this.GroupProgramStatus);
            this.Controls.Add(this.GroupOutputFilename);
            this.Controls.Add(this.GroupTideFilename);
            this.Controls.Add(this.GroupODFFilename);
            this.Controls.Add(this.GroupSurveyNumber);
            this.MaximizeBox = false;
            this.Name = "FormMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FINALIZE";
            this.GroupSurveyNumber.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.UpDownSurveyNumber)).EndInit();
            this.GroupODFFilename.ResumeLayout(false);
            this.GroupODFFilename.PerformLayout();
            this.GroupTideFilename.ResumeLayout(false);
            this.GroupTideFilename.PerformLayout();
            this.GroupOutputFilename.ResumeLayout(false);
            this.GroupOutputFilename.PerformLayout();
            this.GroupProgramStatus.ResumeLayout(false);
            this.PanelButtons.ResumeLayout(false);
            this.GroupWaypointFilename.ResumeLayout(false);
            this.GroupWaypointFilename.PerformLayout();
            this.GroupSPZone.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		//*************************************************************************
		[STAThread]
		static void Main() 
		{
			// The data files and the output CSV use '.' decimals whatever the user's locale.
			System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
			Application.Run(new FormMain());
		}
		//*************************************************************************
		private void SetProcessButtonStatus()
		{
			bool bEnableProcessButton = true;

			// ODF List File
			if (!(File.Exists(TextODFFilename.Text)))
				bEnableProcessButton = false;

			// Tide File
			if (!(File.Exists(TextTideFilename.Text)))
				bEnableProcessButton = false;

			// Output File
			if (TextOutputFilename.Text == "")
				bEnableProcessButton = false;

            // The waypoint path is checked only while the box is ticked; otherwise whatever is in
            // its text box is ignored.
            if (checkWaypoint.Checked)
            {
                if (!(File.Exists(TextWaypointFilename.Text)))
                    bEnableProcessButton = false;
            }

            // Each combo keeps its placeholder text until something else is picked or typed, so
            // processing stays blocked until datum, state and zone are all chosen.
            if (ComboDatum.Text == "Datum")
                bEnableProcessButton = false;
            if (ComboState.Text == "State")
                bEnableProcessButton = false;
            if (ComboZone.Text == "Zone")
                bEnableProcessButton = false;
            
			ButtonProcess.Enabled = bEnableProcessButton;
		}
		//*************************************************************************
		private void ButtonODFBrowse_Click(object sender, System.EventArgs e)
		{
			TextODFFilename.Text = m_Utility.ODFFileDialog();
			SetProcessButtonStatus();
		}
		//*************************************************************************
		private void ButtonTideBrowse_Click(object sender, System.EventArgs e)
		{
			TextTideFilename.Text = m_Utility.TideFileDialog();
			SetProcessButtonStatus();
		}
        private void ButtonWaypointBrowse_Click(object sender, System.EventArgs e)
{
                TextWaypointFilename.Text = m_Utility.WaypointFileDialog();
                SetProcessButtonStatus();
                

        }

		//*************************************************************************
		private void ButtonOutputBrowse_Click(object sender, System.EventArgs e)
		{
			TextOutputFilename.Text = m_Utility.OutputFileDialog();
			SetProcessButtonStatus();
		}
		//*************************************************************************
		private void UpDownSurveyNumber_ValueChanged(object sender, System.EventArgs e)
		{
			m_Utility.SurveyNumber = UpDownSurveyNumber.Value;
			SetProcessButtonStatus();
		}
		//*************************************************************************
		private void ButtonProcess_Click(object sender, System.EventArgs e)
		{
			try
			{
				// ODF Final
				ODFFinalize ODFFinal = new ODFFinalize();

				m_Utility.CheckSurveyNumber();

				// Runs only if CheckSurveyNumber did not throw, and UpdateSurveyNumber is reached
				// only after Process returns, so a failed run leaves the survey number unchanged.
				ODFFinal.Process(m_Utility);
				m_Utility.UpdateSurveyNumber();
				// Setting Value raises ValueChanged, which writes the number back to m_Utility.
				UpDownSurveyNumber.Value = m_Utility.SurveyNumber;

				m_Utility.PostMsg("Processing Complete");
			}
			catch(Exception ex)
			{
				// Any exception from the check or the processing ends the run here, and its
				// message goes to both the status list and the console.
				m_Utility.PostMsg(ex.Message);
                Console.WriteLine(ex.Message);
			}

		}
		//*************************************************************************
		private void ButtonExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		//*************************************************************************

        private void ButtonTest_Click(object sender, System.EventArgs e)
        {
            m_Utility.RunTests();
        }

        private void checkWaypoint_CheckedChanged(object sender, System.EventArgs e)
        {
            if (checkWaypoint.Checked)
            {
                GroupWaypointFilename.Enabled = true;
                m_Utility.UseWaypoints = true;
            }
            else
            {
                GroupWaypointFilename.Enabled = false;
                m_Utility.UseWaypoints = false;
            }
            SetProcessButtonStatus();
        }

        private void ComboState_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // The zone list depends on both datum and state, so it is rebuilt only once both have
            // a selection; the datum handler does the same, so the order of choosing does not
            // matter.
            if (ComboDatum.SelectedItem == null || ComboState.SelectedItem == null ) return;

            m_Utility.PopulateZoneCombo(ComboZone,
                ComboDatum.SelectedItem.ToString(), ComboState.SelectedItem.ToString());
            SetProcessButtonStatus();
        }

        private void ComboDatum_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (ComboDatum.SelectedItem == null || ComboState.SelectedItem == null) return;

            m_Utility.PopulateZoneCombo(ComboZone,
                ComboDatum.SelectedItem.ToString(), ComboState.SelectedItem.ToString());
            SetProcessButtonStatus();
        }

        private void ComboZone_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Nothing happens while no zone is selected; SetZoneId receives the displayed zone
            // text.
            if (ComboZone.SelectedItem == null ) return;

            m_Utility.SetZoneId(ComboZone.SelectedItem.ToString());
            SetProcessButtonStatus();
        }


    }
}
