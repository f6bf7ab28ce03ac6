/*
 * Edits a setup's title, subject, author, comments, revision code and Vista UAC elevation through
 * text boxes and a drop-down, over the SummaryProperty object assigned to SummaryData.
 * InitControlData copies that object into the controls. SaveControlData copies changed values back
 * and sets m_DataModified. The Generate button puts a new value from GetNewGuid into the revision
 * code box. SummaryData must be set before the control data is loaded, or the boxes stay blank.
 * The drop-down's three positions stand for the manifest levels requireAdministrator,
 * highestAvailable and asInvoker.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace SyteTor.GalsaVan.UI
{
	/// <summary>
	/// Summary description for SummaryProperties.
	/// </summary>
	public class SummaryProperties : BaseControl
	{
		private System.ComponentModel.IContainer components = null;

		private System.Windows.Forms.GroupBox summaryGroupBox;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.TextBox txtSubject;
		private System.Windows.Forms.Label lblSubject;
		private System.Windows.Forms.TextBox txtAuthor;
		private System.Windows.Forms.Label lblAuthor;
		private System.Windows.Forms.Button btnGenerate;
		private System.Windows.Forms.TextBox txtComments;
		private System.Windows.Forms.Label lblComments;
		private System.Windows.Forms.Label lblRevisionCode;
		private System.Windows.Forms.TextBox txtRevisionCode;

		/// <summary>
		/// While this is null, InitControlData only fills in a revision code and SaveControlData
		/// changes nothing.
		/// </summary>
		SummaryProperty m_Property = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboxUACElevation;

		public SummaryProperties()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		public SummaryProperty SummaryData
		{
			get{return m_Property;}
			set{m_Property = value;}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.summaryGroupBox = new System.Windows.Forms.GroupBox();
			this.cboxUACElevation = new System.Windows.Forms.ComboBox();
			this.txtRevisionCode = new System.Windows.Forms.TextBox();
			this.lblRevisionCode = new System.Windows.Forms.Label();
			this.btnGenerate = new System.Windows.Forms.Button();
			this.txtComments = new System.Windows.Forms.TextBox();
			this.lblComments = new System.Windows.Forms.Label();
			this.txtAuthor = new System.Windows.Forms.TextBox();
			this.lblAuthor = new System.Windows.Forms.Label();
			this.txtSubject = new System.Windows.Forms.TextBox();
			this.lblSubject = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.lblTitle = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.summaryGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// summaryGroupBox
			// 
			this.summaryGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.summaryGroupBox.Controls.Add(this.cboxUACElevation);
			this.summaryGroupBox.Controls.Add(this.txtRevisionCode);
			this.summaryGroupBox.Controls.Add(this.lblRevisionCode);
			this.summaryGroupBox.Controls.Add(this.btnGenerate);
			this.summaryGroupBox.Controls.Add(this.txtComments);
			this.summaryGroupBox.Controls.Add(this.lblComments);
			this.summaryGroupBox.Controls.Add(this.txtAuthor);
			this.summaryGroupBox.Controls.Add(this.lblAuthor);
			this.summaryGroupBox.Controls.Add(this.txtSubject);
			this.summaryGroupBox.Controls.Add(this.lblSubject);
			this.summaryGroupBox.Controls.Add(this.txtTitle);
			this.summaryGroupBox.Controls.Add(this.lblTitle);
			this.summaryGroupBox.Controls.Add(this.label1);
			this.summaryGroupBox.Location = new System.Drawing.Point(3, 4);
			this.summaryGroupBox.Name = "summaryGroupBox";
			this.summaryGroupBox.Size = new System.Drawing.Size(330, 290);
			this.summaryGroupBox.TabIndex = 0;
			this.summaryGroupBox.TabStop = false;
			this.summaryGroupBox.Text = "Summary Information";
			// 
			// cboxUACElevation
			// 
			this.cboxUACElevation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboxUACElevation.Items.AddRange(new object[] {
																  "Always Elevate (requireAdministrator)",
																  "Elevate Administrators Only (highestAvailable)",
																  "Never Elevate (asInvoker)"});
			this.cboxUACElevation.Location = new System.Drawing.Point(128, 246);
			this.cboxUACElevation.Name = "cboxUACElevation";
			this.cboxUACElevation.Size = new System.Drawing.Size(184, 21);
			this.cboxUACElevation.TabIndex = 11;
			// 
			// txtRevisionCode
			// 
			this.txtRevisionCode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtRevisionCode.Location = new System.Drawing.Point(10, 205);
			this.txtRevisionCode.Name = "txtRevisionCode";
			this.txtRevisionCode.Size = new System.Drawing.Size(225, 20);
			this.txtRevisionCode.TabIndex = 9;
			this.txtRevisionCode.Text = "";
			// 
			// lblRevisionCode
			// 
			this.lblRevisionCode.AutoSize = true;
			this.lblRevisionCode.Location = new System.Drawing.Point(10, 188);
			this.lblRevisionCode.Name = "lblRevisionCode";
			this.lblRevisionCode.Size = new System.Drawing.Size(81, 16);
			this.lblRevisionCode.TabIndex = 8;
			this.lblRevisionCode.Text = "&Revision Code:";
			// 
			// btnGenerate
			// 
			this.btnGenerate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnGenerate.Location = new System.Drawing.Point(241, 205);
			this.btnGenerate.Name = "btnGenerate";
			this.btnGenerate.Size = new System.Drawing.Size(75, 25);
			this.btnGenerate.TabIndex = 10;
			this.btnGenerate.Text = "&Generate";
			this.btnGenerate.Click += new System.EventHandler(this.btnGenerate_Click);
			// 
			// txtComments
			// 
			this.txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtComments.Location = new System.Drawing.Point(10, 164);
			this.txtComments.Name = "txtComments";
			this.txtComments.Size = new System.Drawing.Size(306, 20);
			this.txtComments.TabIndex = 7;
			this.txtComments.Text = "";
			// 
			// lblComments
			// 
			this.lblComments.AutoSize = true;
			this.lblComments.Location = new System.Drawing.Point(10, 147);
			this.lblComments.Name = "lblComments";
			this.lblComments.Size = new System.Drawing.Size(62, 16);
			this.lblComments.TabIndex = 6;
			this.lblComments.Text = "&Comments:";
			// 
			// txtAuthor
			// 
			this.txtAuthor.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtAuthor.Location = new System.Drawing.Point(10, 123);
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Size = new System.Drawing.Size(306, 20);
			this.txtAuthor.TabIndex = 5;
			this.txtAuthor.Text = "";
			// 
			// lblAuthor
			// 
			this.lblAuthor.AutoSize = true;
			this.lblAuthor.Location = new System.Drawing.Point(10, 106);
			this.lblAuthor.Name = "lblAuthor";
			this.lblAuthor.Size = new System.Drawing.Size(41, 16);
			this.lblAuthor.TabIndex = 4;
			this.lblAuthor.Text = "&Author:";
			// 
			// txtSubject
			// 
			this.txtSubject.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtSubject.Location = new System.Drawing.Point(10, 82);
			this.txtSubject.Name = "txtSubject";
			this.txtSubject.Size = new System.Drawing.Size(306, 20);
			this.txtSubject.TabIndex = 3;
			this.txtSubject.Text = "";
			// 
			// lblSubject
			// 
			this.lblSubject.AutoSize = true;
			this.lblSubject.Location = new System.Drawing.Point(10, 65);
			this.lblSubject.Name = "lblSubject";
			this.lblSubject.Size = new System.Drawing.Size(45, 16);
			this.lblSubject.TabIndex = 2;
			this.lblSubject.Text = "&Subject:";
			// 
			// txtTitle
			// 
			this.txtTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.txtTitle.Location = new System.Drawing.Point(10, 41);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(306, 20);
			this.txtTitle.TabIndex = 1;
			this.txtTitle.Text = "";
			// 
			// lblTitle
			// 
			this.lblTitle.AutoSize = true;
			this.lblTitle.Location = new System.Drawing.Point(8, 24);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(29, 16);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "&Title:";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 248);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(109, 16);
			this.label1.TabIndex = 8;
			this.label1.Text = "&Vista UAC Elevation:";
			// 
			// SummaryProperties
			// 
			this.Controls.Add(this.summaryGroupBox);
			this.Name = "SummaryProperties";
			this.Size = new System.Drawing.Size(337, 300);
			this.summaryGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region InitData
		protected override void InitControlData()
		{
			if( SummaryData != null )
			{
				txtSubject.Text		= SummaryData.Subject;
				txtTitle.Text		= SummaryData.Title;
				txtAuthor.Text		= SummaryData.Author;
				txtComments.Text	= SummaryData.Comments;
				txtRevisionCode.Text = SummaryData.RevisionCode;
				// Indexes follow the drop-down's item order; any other value, null or empty
				// included, falls to index 2, asInvoker.
				switch(SummaryData.UacElevation)
				{
					case "requireAdministrator":
						cboxUACElevation.SelectedIndex = 0;
						break;
					case "highestAvailable":
						cboxUACElevation.SelectedIndex = 1;
						break;
					case "asInvoker":
						cboxUACElevation.SelectedIndex = 2;
						break;
					default:
						cboxUACElevation.SelectedIndex = 2;
						break;
				}
			}

			// This runs even without SummaryData, so a null or empty revision code is always
			// replaced by a new GetNewGuid value after loading.
			if( string.IsNullOrEmpty(txtRevisionCode.Text) )
				txtRevisionCode.Text = this.GetNewGuid();
		}

		/// <summary>
		/// A field is written back and m_DataModified set only when it differs from its control, so
		/// saving unchanged data leaves the flag as it was; nothing here clears it.
		/// </summary>
		public override void SaveControlData()
		{
			if( SummaryData != null )
			{
				if( SummaryData.Subject != txtSubject.Text )
				{
					SummaryData.Subject = txtSubject.Text;
					m_DataModified = true;
				}

				if( SummaryData.Subject != txtSubject.Text )
				{
					SummaryData.Subject = txtSubject.Text;
					m_DataModified = true;
				}

				if( SummaryData.Title != txtTitle.Text )
				{
					SummaryData.Title = txtTitle.Text;
					m_DataModified = true;
				}

				if( SummaryData.Author != txtAuthor.Text )
				{
					SummaryData.Author = txtAuthor.Text;
					m_DataModified = true;
				}

				if( SummaryData.Comments != txtComments.Text )
				{
					SummaryData.Comments = txtComments.Text;
					m_DataModified = true;
				}
				if( SummaryData.RevisionCode != txtRevisionCode.Text )
				{
					SummaryData.RevisionCode = txtRevisionCode.Text;
					m_DataModified = true;
				}

				// SelectedIndex is -1 with nothing selected, which no case matches, so an empty
				// string is compared and saved.
				string uacElevation = string.Empty;
				switch(cboxUACElevation.SelectedIndex)
				{
					case 0:
						uacElevation = "requireAdministrator";
						break;
					case 1:
						uacElevation = "highestAvailable";
						break;
					case 2:
						uacElevation = "asInvoker";
						break;
				}
				if( SummaryData.UacElevation != uacElevation )
				{
					SummaryData.UacElevation = uacElevation;
					m_DataModified = true;
				}
			}
		}
		#endregion

		/// <summary>
		/// Only the text box changes here; SummaryData takes the new code when SaveControlData
		/// runs.
		/// </summary>
		private void btnGenerate_Click(object sender, System.EventArgs e)
		{
			txtRevisionCode.Text = this.GetNewGuid();
		}

	}
}
