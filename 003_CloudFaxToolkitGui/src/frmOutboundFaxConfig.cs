/*
 * Shows one outbound fax configuration for editing and saves it with an insert or an update
 * through DalController. The constructor loads the record by id, or starts a blank one, and fixes
 * the id in _id. SetView copies the fields into the text boxes and turns the stored product, user
 * and cover page Guids into objects held in _product, _user and _coverPage. The lookup buttons
 * replace those objects only when their dialog returns OK. GetViewData reads the controls and the
 * three objects back into a new record. The form's DialogResult stays Cancel unless a save
 * succeeds.
 */
using CloudFaxToolkit.Common;
using CloudFaxToolkit.Common.Controllers;
using CloudFaxToolkit.Common.DAL;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELVILOR.SDK.Models;
using System.Drawing;

namespace CloudFaxToolkit.Gui {
	public class frmOutboundFaxConfig : Form {
		/// <summary>
		/// The selected product, user and cover page; GetViewData writes Guid.Empty for any of them
		/// that is null.
		/// </summary>
		private Product _product;
		private FaxCoverPage _coverPage;
		private LoginInfo _user;
		/// <summary>
		/// Set once in the constructor and reused on every save, so a second save from the same
		/// form updates the record instead of inserting again.
		/// </summary>
		private Guid _id;
		private Validator _validator;
		private System.Windows.Forms.Panel pnlDescription;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.TextBox txtDescription;
		private System.Windows.Forms.Panel plnEntities;
		private System.Windows.Forms.Button btnCoverPageLookup;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtCoverPageName;
		private System.Windows.Forms.Button btnUserLookup;
		private System.Windows.Forms.Button btnProductLookup;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtWfUserName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtProductName;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.TextBox txtCallbackUrl;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtFeedbackEmail;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox txtBillingCode;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtJobName;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txtHeader;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtCsid;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtAni;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtFromName;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label lblCoverFromPhone;
		private System.Windows.Forms.TextBox txtCoverFromPhone;
		private System.Windows.Forms.Label lblCoverFromFax;
		private System.Windows.Forms.TextBox txtCoverFromFax;
		private System.Windows.Forms.Label lblCoverFromCompany;
		private System.Windows.Forms.TextBox txtCoverFromCompany;
		private System.Windows.Forms.Label lblCoverFromName;
		private System.Windows.Forms.TextBox txtCoverFromName;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.TextBox txtCoverToPhone;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.TextBox txtCoverToFax;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox txtCoverToCompany;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.TextBox txtCoverToName;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.CheckBox chkMergeFirstFile;
		private System.Windows.Forms.Label lblCoverMessage;
		private System.Windows.Forms.TextBox txtCoverMessage;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.Label label19;
		private System.Windows.Forms.Label label20;
		private System.Windows.Forms.Label labelMergeFirstFile;
		private System.Windows.Forms.Label label21;
		/// <summary>
		/// Created on first use, which can be SetProduct's finally block during construction. It
		/// requires txtDescription and txtProductName, and Dispose releases it.
		/// </summary>
		public Validator Validator { get { if (_validator == null) _validator = new Validator(new List
<Control>
() { txtDescription, txtProductName }, "This field is required.", true); return _validator; } }

		private System.ComponentModel.IContainer components = null;
		/// <summary>
		/// Opens the form with a fresh Guid, so the form starts blank unless a record happens to
		/// exist under that id.
		/// </summary>
		public frmOutboundFaxConfig() : this(Guid.NewGuid()) { }
		public frmOutboundFaxConfig(Guid id) {
			this.InitializeComponent();
			try {
				if(BrandingController.ApplicationIcon != null)
					this.Icon = BrandingController.ApplicationIcon;
			} catch { }

			// Preset so that closing the window any other way reports Cancel; only btnSave_Click
			// sets OK.
			this.DialogResult = DialogResult.Cancel;

			// An id with no stored record yields a new object; if that object's Id is Guid.Empty,
			// a new Guid replaces it rather than the requested id.
			var config = DalController.FaxConfigOutboundGetById(id) ?? new FaxConfigOutbound();
			if(config.Id == Guid.Empty) config.Id = Guid.NewGuid();
			_id = config.Id;

			SetView(config);
		}

		private void SetView(FaxConfigOutbound faxConfigOutbound) {
			txtDescription.Text = faxConfigOutbound.Description;
			txtFromName.Text = faxConfigOutbound.FromName;
			txtAni.Text = faxConfigOutbound.OrigNumber;
			txtCsid.Text = faxConfigOutbound.OrigCsid;
			txtHeader.Text = faxConfigOutbound.Header;
			txtJobName.Text = faxConfigOutbound.JobName;
			txtBillingCode.Text = faxConfigOutbound.BillingCode;
			txtFeedbackEmail.Text = faxConfigOutbound.FeedbackEmail;
			txtCallbackUrl.Text = faxConfigOutbound.CallBackUrl;


			txtCoverToName.Text = faxConfigOutbound.CoversheetTo;
			txtCoverToCompany.Text = faxConfigOutbound.CoversheetToCompany;
			txtCoverToFax.Text = faxConfigOutbound.CoversheetToFax;
			txtCoverToPhone.Text = faxConfigOutbound.CoversheetToPhone;
			txtCoverFromName.Text = faxConfigOutbound.CoversheetFrom;
			txtCoverFromCompany.Text = faxConfigOutbound.CoversheetFromCompany;
			txtCoverFromFax.Text = faxConfigOutbound.CoversheetFromFax;
			txtCoverFromPhone.Text = faxConfigOutbound.CoversheetFromPhone;
			txtCoverMessage.Text = faxConfigOutbound.CoversheetMessage;
			chkMergeFirstFile.Checked = faxConfigOutbound.CoversheetMergeFirstFile;

			// These Guid overloads treat Guid.Empty as no selection and clear the display box;
			// otherwise they load the entity by id.
			SetProduct(faxConfigOutbound.WfProductId);
			SetUser(faxConfigOutbound.WfUserId);
			SetCoverPage(faxConfigOutbound.WfCoversheetId);
		}

		private void SetUser(Guid userId) {
			SetUser(userId == Guid.Empty ? null : DalController.LoginInfoGetById(userId));
		}

		private void SetUser(LoginInfo user) {
			_user = user;
			txtWfUserName.Text = user == null ? "" : user.UserName;
		}

		private void SetCoverPage(Guid id) {
			SetCoverPage(id == Guid.Empty ? null : DalController.FaxCoverPageGetById(id));
		}

		private void SetCoverPage(FaxCoverPage coverPage) {
			_coverPage = coverPage;
			txtCoverPageName.Text = coverPage == null ? "" : coverPage.Name;
		}

		/// <summary>
		/// Shows the product as a formatted number plus its name with that number removed. Example:
		/// ANI "1-555-123-4567" and name "Main (555) 123-4567 line" give "(555) 123-4567: Main
		/// line".
		/// </summary>
		private void SetProduct(Product product) {
			try {
				this._product = product;
				if(product == null) {
					this.txtProductName.Text = "";
					return;
				}

				// With no name, the raw ANI is shown unformatted.
				if(String.IsNullOrEmpty(product.Name)) {
					txtProductName.Text = product.OutboundANI;
					return;
				}

				var normName = product.Name;

				string numStr;
				string pretty;
				// A null ANI, or an ANI with no digits, makes First throw, and the catch block
				// below handles it. With fewer than ten digits, the groups come out short, e.g.
				// "(555) 12-".
				IEnumerable<char> numOnly = product.OutboundANI.ToCharArray().Where(c => Char.IsDigit(c));
				if(numOnly.First() == '1') numOnly = numOnly.Skip(1);
				numStr = String.Join("", numOnly);
				pretty = String.Format("({0}) {1}-{2}",
															 String.Join("", numOnly.Take(3)),
															 String.Join("", numOnly.Skip(3).Take(3)),
															 String.Join("", numOnly.Skip(6).Take(4)));
				// Matches a ten-digit number with an optional leading 1, parentheses or brackets
				// around the area code, and separators. The lookarounds stop a match from starting
				// or ending inside a longer run of letters or digits.
				var rgx = new System.Text.RegularExpressions.Regex(@"(?<![a-zA-Z0-9])(?:1(?:[-_.]|\s+)?)?(?:[[(](\d{3})[)\]]\s*|(\d{3})(?:[-_.]|\s+)?)(\d{3})(?:[-_.]|\s+)?(\d{4})(?![a-zA-Z0-9])");
				var match = rgx.Match(product.Name);
				if(match != null
					 && match.Success
					 && ((string)(match.Groups[1].ToString() + match.Groups[2].ToString() + match.Groups[3].ToString() + match.Groups[4].ToString()) == numStr)) {
					var pticMatchString = match.Groups[0].ToString();
					var index = normName.IndexOf(pticMatchString);
					// If the characters on both sides of the match are the same, e.g. a space,
					// that character is added to the text to remove, so "Main (555) 123-4567 line"
					// becomes "Main line" and not "Main  line". The end-index test skips this when
					// the match ends on the next-to-last character.
					if(index > 0) {
						var endIndex = index + pticMatchString.Length;
						if(endIndex < normName.Length - 1 && normName[index - 1] == normName[endIndex]) pticMatchString += normName[index - 1].ToString();
					}
					// Replace removes every occurrence of the matched text, not only the first.
					normName = normName.Replace(pticMatchString, "");
				}
				// A name that was only the number shows just the formatted number.
				txtProductName.Text = pretty + (normName.Trim().Length > 0 ? ": " + normName : "");
			} catch {
				// Falls back to the raw name only when nothing was written before the exception.
				if(product != null && String.IsNullOrEmpty(txtProductName.Text)) txtProductName.Text = product.Name;
			} finally {
				// Revalidates after every change, clearing included, so the required-field state
				// of the read-only product box stays current.
				this.Validator.Validate(this.txtProductName);
			}
		}

		private void SetProduct(Guid productId) {
			SetProduct(productId == Guid.Empty ? null : DalController.ProductGetById(productId));
		}

		private void btnCancel_Click(object sender, EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Builds a new record from the controls under the fixed _id; the three lookups contribute
		/// their ids only.
		/// </summary>
		private FaxConfigOutbound GetViewData() {
			return new FaxConfigOutbound() {
				Id = _id,
				Description = txtDescription.Text,
				OrigNumber = txtAni.Text,
				BillingCode = txtBillingCode.Text,
				CallBackUrl = txtCallbackUrl.Text,
				CoversheetFromCompany = txtCoverFromCompany.Text,
				CoversheetFromFax = txtCoverFromFax.Text,
				CoversheetMessage = txtCoverMessage.Text,
				CoversheetFrom = txtCoverFromName.Text,
				CoversheetFromPhone = txtCoverFromPhone.Text,
				CoversheetToCompany = txtCoverToCompany.Text,
				CoversheetToFax = txtCoverToFax.Text,
				CoversheetTo = txtCoverToName.Text,
				CoversheetToPhone = txtCoverToPhone.Text,
				OrigCsid = txtCsid.Text,
				FeedbackEmail = txtFeedbackEmail.Text,
				FromName = txtFromName.Text,
				Header = txtHeader.Text,
				JobName = txtJobName.Text,

				WfProductId = _product == null ? Guid.Empty : _product.Id,
				WfUserId = _user == null ? Guid.Empty : _user.Id,
				WfCoversheetId = _coverPage == null ? Guid.Empty : _coverPage.Id,

				CoversheetMergeFirstFile = chkMergeFirstFile.Checked
			};

		}

		private void btnSave_Click(object sender, EventArgs e) {
			try {

				// Stops before any database work when a required field is empty.
				if(!Validator.ValidateWithMessageBox("Complete all required fields", "Missing Required Fields")) return;

				var data = GetViewData();

				// The existence check by id sends both new and existing configurations through
				// this single save path.
				if(DalController.FaxConfigOutboundGetById(data.Id) == null)
					DalController.FaxConfigOutboundInsert(data);
				else
					DalController.FaxConfigOutboundUpdate(data);

				// Set before the message and Close, so the caller sees OK. On an exception the
				// form stays open and keeps Cancel.
				DialogResult = DialogResult.OK;
				MessageBox.Show("Configuration successfully saved. Changes to this configuration requires a service restart on all nodes.");
				Close();
			} catch(Exception ex) {
				MessageBox.Show("Error saving Outbound Fax Configuration: " + ex.Message);
			}
		}

		private void btnProductLookup_Click(object sender, EventArgs e) {
			// The current product is passed in, and the lookup's selection is applied only when it
			// returns OK.
			var lookup = new frmProductCacheLookup(null, null, _product);
			if(lookup.ShowDialog() == DialogResult.OK) {
				SetProduct(lookup.SelectedProduct);
			}
		}

		private void btnUserLookup_Click(object sender, EventArgs e) {
			var lookup = new frmLoginInfoCacheLookup(_user);
			if(lookup.ShowDialog() == DialogResult.OK) {
				SetUser(lookup.SelectedLoginInfo);
			}
		}

		private void btnCoverPageLookup_Click(object sender, EventArgs e) {
			var lookup = new frmFaxCoverPageCacheLookup(_coverPage);
			if(lookup.ShowDialog() == DialogResult.OK) {
				SetCoverPage(lookup.SelectedFaxCoverPage);
			}
		}
		protected override void Dispose(bool disposing) {
			// The validator is disposed whether or not disposing is true.
			if(_validator != null) _validator.Dispose();
			if(disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			this.pnlDescription = new System.Windows.Forms.Panel();
			this.label17 = new System.Windows.Forms.Label();
			this.txtDescription = new System.Windows.Forms.TextBox();
			this.plnEntities = new System.Windows.Forms.Panel();
			this.btnCoverPageLookup = new System.Windows.Forms.Button();
			this.label3 = new System.Windows.Forms.Label();
			this.txtCoverPageName = new System.Windows.Forms.TextBox();
			this.btnUserLookup = new System.Windows.Forms.Button();
			this.btnProductLookup = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.txtWfUserName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtProductName = new System.Windows.Forms.TextBox();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label20 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.txtCallbackUrl = new System.Windows.Forms.TextBox();
			this.label10 = new System.Windows.Forms.Label();
			this.txtFeedbackEmail = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.txtBillingCode = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtJobName = new System.Windows.Forms.TextBox();
			this.label7 = new System.Windows.Forms.Label();
			this.txtHeader = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtCsid = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtAni = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtFromName = new System.Windows.Forms.TextBox();
			this.panel4 = new System.Windows.Forms.Panel();
			this.label19 = new System.Windows.Forms.Label();
			this.labelMergeFirstFile = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.chkMergeFirstFile = new System.Windows.Forms.CheckBox();
			this.lblCoverMessage = new System.Windows.Forms.Label();
			this.txtCoverMessage = new System.Windows.Forms.TextBox();
			this.lblCoverFromPhone = new System.Windows.Forms.Label();
			this.txtCoverFromPhone = new System.Windows.Forms.TextBox();
			this.lblCoverFromFax = new System.Windows.Forms.Label();
			this.txtCoverFromFax = new System.Windows.Forms.TextBox();
			this.lblCoverFromCompany = new System.Windows.Forms.Label();
			this.txtCoverFromCompany = new System.Windows.Forms.TextBox();
			this.lblCoverFromName = new System.Windows.Forms.Label();
			this.txtCoverFromName = new System.Windows.Forms.TextBox();
			this.label18 = new System.Windows.Forms.Label();
			this.txtCoverToPhone = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.txtCoverToFax = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtCoverToCompany = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtCoverToName = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.panel5 = new System.Windows.Forms.Panel();
			this.pnlDescription.SuspendLayout();
			this.plnEntities.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel4.SuspendLayout();
			this.panel5.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlDescription
			// 
			this.pnlDescription.BackColor = System.Drawing.Color.White;
			this.pnlDescription.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlDescription.Controls.Add(this.label17);
			this.pnlDescription.Controls.Add(this.txtDescription);
			this.pnlDescription.Location = new System.Drawing.Point(12, 11);
			this.pnlDescription.Name = "pnlDescription";
			this.pnlDescription.Size = new System.Drawing.Size(439, 57);
			this.pnlDescription.TabIndex = 1;
			// 
			// label17
			// 
			this.label17.AutoSize = true;
			this.label17.Location = new System.Drawing.Point(24, 20);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(63, 13);
			this.label17.TabIndex = 42;
			this.label17.Text = "Description:";
			// 
			// txtDescription
			// 
			this.txtDescription.Location = new System.Drawing.Point(94, 17);
			this.txtDescription.Name = "txtDescription";
			this.txtDescription.Size = new System.Drawing.Size(240, 20);
			this.txtDescription.TabIndex = 41;
			// 
			// plnEntities
			// 
			this.plnEntities.BackColor = System.Drawing.Color.White;
			this.plnEntities.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.plnEntities.Controls.Add(this.btnCoverPageLookup);
			this.plnEntities.Controls.Add(this.label3);
			this.plnEntities.Controls.Add(this.txtCoverPageName);
			this.plnEntities.Controls.Add(this.btnUserLookup);
			this.plnEntities.Controls.Add(this.btnProductLookup);
			this.plnEntities.Controls.Add(this.label2);
			this.plnEntities.Controls.Add(this.txtWfUserName);
			this.plnEntities.Controls.Add(this.label1);
			this.plnEntities.Controls.Add(this.txtProductName);
			this.plnEntities.Location = new System.Drawing.Point(12, 78);
			this.plnEntities.Name = "plnEntities";
			this.plnEntities.Size = new System.Drawing.Size(439, 92);
			this.plnEntities.TabIndex = 2;
			// 
			// btnCoverPageLookup
			// 
			this.btnCoverPageLookup.BackColor = System.Drawing.Color.LightGray;
			this.btnCoverPageLookup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCoverPageLookup.Location = new System.Drawing.Point(340, 58);
			this.btnCoverPageLookup.Name = "btnCoverPageLookup";
			this.btnCoverPageLookup.Size = new System.Drawing.Size(67, 23);
			this.btnCoverPageLookup.TabIndex = 5;
			this.btnCoverPageLookup.Text = "Select";
			this.btnCoverPageLookup.UseVisualStyleBackColor = false;
			this.btnCoverPageLookup.Click += new System.EventHandler(this.btnCoverPageLookup_Click);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(23, 63);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(69, 13);
			this.label3.TabIndex = 49;
			this.label3.Text = "Cover Page: ";
			// 
			// txtCoverPageName
			// 
			this.txtCoverPageName.Location = new System.Drawing.Point(94, 60);
			this.txtCoverPageName.Name = "txtCoverPageName";
			this.txtCoverPageName.ReadOnly = true;
			this.txtCoverPageName.Size = new System.Drawing.Size(240, 20);
			this.txtCoverPageName.TabIndex = 4;
			// 
			// btnUserLookup
			// 
			this.btnUserLookup.BackColor = System.Drawing.Color.LightGray;
			this.btnUserLookup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnUserLookup.Location = new System.Drawing.Point(340, 32);
			this.btnUserLookup.Name = "btnUserLookup";
			this.btnUserLookup.Size = new System.Drawing.Size(67, 23);
			this.btnUserLookup.TabIndex = 3;
			this.btnUserLookup.Text = "Select";
			this.btnUserLookup.UseVisualStyleBackColor = false;
			this.btnUserLookup.Click += new System.EventHandler(this.btnUserLookup_Click);
			// 
			// btnProductLookup
			// 
			this.btnProductLookup.BackColor = System.Drawing.Color.LightGray;
			this.btnProductLookup.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnProductLookup.Location = new System.Drawing.Point(340, 6);
			this.btnProductLookup.Name = "btnProductLookup";
			this.btnProductLookup.Size = new System.Drawing.Size(67, 23);
			this.btnProductLookup.TabIndex = 1;
			this.btnProductLookup.Text = "Select";
			this.btnProductLookup.UseVisualStyleBackColor = false;
			this.btnProductLookup.Click += new System.EventHandler(this.btnProductLookup_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(28, 37);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(61, 13);
			this.label2.TabIndex = 46;
			this.label2.Text = "User Login:";
			// 
			// txtWfUserName
			// 
			this.txtWfUserName.Location = new System.Drawing.Point(94, 34);
			this.txtWfUserName.Name = "txtWfUserName";
			this.txtWfUserName.ReadOnly = true;
			this.txtWfUserName.Size = new System.Drawing.Size(240, 20);
			this.txtWfUserName.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(42, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(47, 13);
			this.label1.TabIndex = 44;
			this.label1.Text = "Fax Line";
			// 
			// txtProductName
			// 
			this.txtProductName.Location = new System.Drawing.Point(94, 8);
			this.txtProductName.Name = "txtProductName";
			this.txtProductName.ReadOnly = true;
			this.txtProductName.Size = new System.Drawing.Size(240, 20);
			this.txtProductName.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.BackColor = System.Drawing.Color.White;
			this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel3.Controls.Add(this.label20);
			this.panel3.Controls.Add(this.label16);
			this.panel3.Controls.Add(this.label11);
			this.panel3.Controls.Add(this.txtCallbackUrl);
			this.panel3.Controls.Add(this.label10);
			this.panel3.Controls.Add(this.txtFeedbackEmail);
			this.panel3.Controls.Add(this.label9);
			this.panel3.Controls.Add(this.txtBillingCode);
			this.panel3.Controls.Add(this.label8);
			this.panel3.Controls.Add(this.txtJobName);
			this.panel3.Controls.Add(this.label7);
			this.panel3.Controls.Add(this.txtHeader);
			this.panel3.Controls.Add(this.label6);
			this.panel3.Controls.Add(this.txtCsid);
			this.panel3.Controls.Add(this.label5);
			this.panel3.Controls.Add(this.txtAni);
			this.panel3.Controls.Add(this.label4);
			this.panel3.Controls.Add(this.txtFromName);
			this.panel3.Location = new System.Drawing.Point(12, 180);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(439, 268);
			this.panel3.TabIndex = 3;
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(3, 25);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(377, 26);
			this.label20.TabIndex = 62;
			this.label20.Text = "These are the values that will be used if no value if provided.";
			// 
			// label16
			// 
			this.label16.AutoSize = true;
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label16.Location = new System.Drawing.Point(3, 5);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(78, 13);
			this.label16.TabIndex = 61;
			this.label16.Text = "Fax Defaults";
			// 
			// label11
			// 
			this.label11.AutoSize = true;
			this.label11.Location = new System.Drawing.Point(13, 239);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(76, 13);
			this.label11.TabIndex = 60;
			this.label11.Text = "Callback URL:";
			// 
			// txtCallbackUrl
			// 
			this.txtCallbackUrl.Location = new System.Drawing.Point(94, 236);
			this.txtCallbackUrl.Name = "txtCallbackUrl";
			this.txtCallbackUrl.Size = new System.Drawing.Size(240, 20);
			this.txtCallbackUrl.TabIndex = 59;
			// 
			// label10
			// 
			this.label10.AutoSize = true;
			this.label10.Location = new System.Drawing.Point(3, 213);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(86, 13);
			this.label10.TabIndex = 58;
			this.label10.Text = "Feedback Email:";
			// 
			// txtFeedbackEmail
			// 
			this.txtFeedbackEmail.Location = new System.Drawing.Point(94, 210);
			this.txtFeedbackEmail.Name = "txtFeedbackEmail";
			this.txtFeedbackEmail.Size = new System.Drawing.Size(240, 20);
			this.txtFeedbackEmail.TabIndex = 57;
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(24, 187);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(65, 13);
			this.label9.TabIndex = 56;
			this.label9.Text = "Billing Code:";
			// 
			// txtBillingCode
			// 
			this.txtBillingCode.Location = new System.Drawing.Point(94, 184);
			this.txtBillingCode.Name = "txtBillingCode";
			this.txtBillingCode.Size = new System.Drawing.Size(240, 20);
			this.txtBillingCode.TabIndex = 55;
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(31, 161);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(58, 13);
			this.label8.TabIndex = 54;
			this.label8.Text = "Job Name:";
			// 
			// txtJobName
			// 
			this.txtJobName.Location = new System.Drawing.Point(94, 158);
			this.txtJobName.Name = "txtJobName";
			this.txtJobName.Size = new System.Drawing.Size(240, 20);
			this.txtJobName.TabIndex = 53;
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Location = new System.Drawing.Point(44, 135);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(45, 13);
			this.label7.TabIndex = 52;
			this.label7.Text = "Header:";
			// 
			// txtHeader
			// 
			this.txtHeader.Location = new System.Drawing.Point(94, 132);
			this.txtHeader.Name = "txtHeader";
			this.txtHeader.Size = new System.Drawing.Size(240, 20);
			this.txtHeader.TabIndex = 51;
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Location = new System.Drawing.Point(54, 109);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(35, 13);
			this.label6.TabIndex = 50;
			this.label6.Text = "CSID:";
			// 
			// txtCsid
			// 
			this.txtCsid.Location = new System.Drawing.Point(94, 106);
			this.txtCsid.Name = "txtCsid";
			this.txtCsid.Size = new System.Drawing.Size(240, 20);
			this.txtCsid.TabIndex = 49;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(61, 83);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(28, 13);
			this.label5.TabIndex = 48;
			this.label5.Text = "ANI:";
			// 
			// txtAni
			// 
			this.txtAni.Location = new System.Drawing.Point(94, 80);
			this.txtAni.Name = "txtAni";
			this.txtAni.Size = new System.Drawing.Size(240, 20);
			this.txtAni.TabIndex = 47;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(25, 57);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(64, 13);
			this.label4.TabIndex = 46;
			this.label4.Text = "From Name:";
			// 
			// txtFromName
			// 
			this.txtFromName.Location = new System.Drawing.Point(94, 54);
			this.txtFromName.Name = "txtFromName";
			this.txtFromName.Size = new System.Drawing.Size(240, 20);
			this.txtFromName.TabIndex = 45;
			// 
			// panel4
			// 
			this.panel4.BackColor = System.Drawing.Color.White;
			this.panel4.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel4.Controls.Add(this.label19);
			this.panel4.Controls.Add(this.labelMergeFirstFile);
			this.panel4.Controls.Add(this.label21);
			this.panel4.Controls.Add(this.chkMergeFirstFile);
			this.panel4.Controls.Add(this.lblCoverMessage);
			this.panel4.Controls.Add(this.txtCoverMessage);
			this.panel4.Controls.Add(this.lblCoverFromPhone);
			this.panel4.Controls.Add(this.txtCoverFromPhone);
			this.panel4.Controls.Add(this.lblCoverFromFax);
			this.panel4.Controls.Add(this.txtCoverFromFax);
			this.panel4.Controls.Add(this.lblCoverFromCompany);
			this.panel4.Controls.Add(this.txtCoverFromCompany);
			this.panel4.Controls.Add(this.lblCoverFromName);
			this.panel4.Controls.Add(this.txtCoverFromName);
			this.panel4.Controls.Add(this.label18);
			this.panel4.Controls.Add(this.txtCoverToPhone);
			this.panel4.Controls.Add(this.label15);
			this.panel4.Controls.Add(this.txtCoverToFax);
			this.panel4.Controls.Add(this.label14);
			this.panel4.Controls.Add(this.txtCoverToCompany);
			this.panel4.Controls.Add(this.label13);
			this.panel4.Controls.Add(this.txtCoverToName);
			this.panel4.Controls.Add(this.label12);
			this.panel4.Location = new System.Drawing.Point(466, 11);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(372, 437);
			this.panel4.TabIndex = 4;
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Italic);
			this.label19.ForeColor = System.Drawing.Color.Red;
			this.label19.Location = new System.Drawing.Point(133, 404);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(219, 28);
			this.label19.TabIndex = 66;
			this.label19.Text = "Advanced use only - Do not use unless advised";
			// 
			// labelMergeFirstFile
			// 
			this.labelMergeFirstFile.BackColor = System.Drawing.Color.Transparent;
			this.labelMergeFirstFile.Location = new System.Drawing.Point(19, 396);
			this.labelMergeFirstFile.Name = "labelMergeFirstFile";
			this.labelMergeFirstFile.Size = new System.Drawing.Size(87, 29);
			this.labelMergeFirstFile.TabIndex = 67;
			this.labelMergeFirstFile.Text = "Merge First File:";
			this.labelMergeFirstFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.labelMergeFirstFile.Click += new System.EventHandler(this.MergeFirstFileLabelClick);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(3, 25);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(362, 26);
			this.label21.TabIndex = 66;
			this.label21.Text = "These are the values that will override the fax job\'s values";
			// 
			// chkMergeFirstFile
			// 
			this.chkMergeFirstFile.AutoSize = true;
			this.chkMergeFirstFile.Location = new System.Drawing.Point(112, 404);
			this.chkMergeFirstFile.Name = "chkMergeFirstFile";
			this.chkMergeFirstFile.Size = new System.Drawing.Size(15, 14);
			this.chkMergeFirstFile.TabIndex = 65;
			this.chkMergeFirstFile.UseVisualStyleBackColor = true;
			// 
			// lblCoverMessage
			// 
			this.lblCoverMessage.AutoSize = true;
			this.lblCoverMessage.Location = new System.Drawing.Point(47, 272);
			this.lblCoverMessage.Name = "lblCoverMessage";
			this.lblCoverMessage.Size = new System.Drawing.Size(53, 13);
			this.lblCoverMessage.TabIndex = 64;
			this.lblCoverMessage.Text = "Message:";
			// 
			// txtCoverMessage
			// 
			this.txtCoverMessage.Location = new System.Drawing.Point(112, 272);
			this.txtCoverMessage.Multiline = true;
			this.txtCoverMessage.Name = "txtCoverMessage";
			this.txtCoverMessage.Size = new System.Drawing.Size(240, 111);
			this.txtCoverMessage.TabIndex = 63;
			// 
			// lblCoverFromPhone
			// 
			this.lblCoverFromPhone.AutoSize = true;
			this.lblCoverFromPhone.Location = new System.Drawing.Point(34, 248);
			this.lblCoverFromPhone.Name = "lblCoverFromPhone";
			this.lblCoverFromPhone.Size = new System.Drawing.Size(67, 13);
			this.lblCoverFromPhone.TabIndex = 62;
			this.lblCoverFromPhone.Text = "From Phone:";
			// 
			// txtCoverFromPhone
			// 
			this.txtCoverFromPhone.Location = new System.Drawing.Point(112, 245);
			this.txtCoverFromPhone.Name = "txtCoverFromPhone";
			this.txtCoverFromPhone.Size = new System.Drawing.Size(240, 20);
			this.txtCoverFromPhone.TabIndex = 61;
			// 
			// lblCoverFromFax
			// 
			this.lblCoverFromFax.AutoSize = true;
			this.lblCoverFromFax.Location = new System.Drawing.Point(47, 222);
			this.lblCoverFromFax.Name = "lblCoverFromFax";
			this.lblCoverFromFax.Size = new System.Drawing.Size(53, 13);
			this.lblCoverFromFax.TabIndex = 60;
			this.lblCoverFromFax.Text = "From Fax:";
			// 
			// txtCoverFromFax
			// 
			this.txtCoverFromFax.Location = new System.Drawing.Point(112, 219);
			this.txtCoverFromFax.Name = "txtCoverFromFax";
			this.txtCoverFromFax.Size = new System.Drawing.Size(240, 20);
			this.txtCoverFromFax.TabIndex = 59;
			// 
			// lblCoverFromCompany
			// 
			this.lblCoverFromCompany.AutoSize = true;
			this.lblCoverFromCompany.Location = new System.Drawing.Point(21, 196);
			this.lblCoverFromCompany.Name = "lblCoverFromCompany";
			this.lblCoverFromCompany.Size = new System.Drawing.Size(80, 13);
			this.lblCoverFromCompany.TabIndex = 58;
			this.lblCoverFromCompany.Text = "From Company:";
			// 
			// txtCoverFromCompany
			// 
			this.txtCoverFromCompany.Location = new System.Drawing.Point(112, 193);
			this.txtCoverFromCompany.Name = "txtCoverFromCompany";
			this.txtCoverFromCompany.Size = new System.Drawing.Size(240, 20);
			this.txtCoverFromCompany.TabIndex = 57;
			// 
			// lblCoverFromName
			// 
			this.lblCoverFromName.AutoSize = true;
			this.lblCoverFromName.Location = new System.Drawing.Point(37, 170);
			this.lblCoverFromName.Name = "lblCoverFromName";
			this.lblCoverFromName.Size = new System.Drawing.Size(64, 13);
			this.lblCoverFromName.TabIndex = 56;
			this.lblCoverFromName.Text = "From Name:";
			// 
			// txtCoverFromName
			// 
			this.txtCoverFromName.Location = new System.Drawing.Point(112, 167);
			this.txtCoverFromName.Name = "txtCoverFromName";
			this.txtCoverFromName.Size = new System.Drawing.Size(240, 20);
			this.txtCoverFromName.TabIndex = 55;
			// 
			// label18
			// 
			this.label18.AutoSize = true;
			this.label18.Location = new System.Drawing.Point(44, 135);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(57, 13);
			this.label18.TabIndex = 54;
			this.label18.Text = "To Phone:";
			// 
			// txtCoverToPhone
			// 
			this.txtCoverToPhone.Location = new System.Drawing.Point(112, 132);
			this.txtCoverToPhone.Name = "txtCoverToPhone";
			this.txtCoverToPhone.Size = new System.Drawing.Size(240, 20);
			this.txtCoverToPhone.TabIndex = 53;
			// 
			// label15
			// 
			this.label15.AutoSize = true;
			this.label15.Location = new System.Drawing.Point(58, 109);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(43, 13);
			this.label15.TabIndex = 52;
			this.label15.Text = "To Fax:";
			// 
			// txtCoverToFax
			// 
			this.txtCoverToFax.Location = new System.Drawing.Point(112, 106);
			this.txtCoverToFax.Name = "txtCoverToFax";
			this.txtCoverToFax.Size = new System.Drawing.Size(240, 20);
			this.txtCoverToFax.TabIndex = 51;
			// 
			// label14
			// 
			this.label14.AutoSize = true;
			this.label14.Location = new System.Drawing.Point(31, 83);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(70, 13);
			this.label14.TabIndex = 50;
			this.label14.Text = "To Company:";
			// 
			// txtCoverToCompany
			// 
			this.txtCoverToCompany.Location = new System.Drawing.Point(112, 80);
			this.txtCoverToCompany.Name = "txtCoverToCompany";
			this.txtCoverToCompany.Size = new System.Drawing.Size(240, 20);
			this.txtCoverToCompany.TabIndex = 49;
			// 
			// label13
			// 
			this.label13.AutoSize = true;
			this.label13.Location = new System.Drawing.Point(47, 57);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(54, 13);
			this.label13.TabIndex = 48;
			this.label13.Text = "To Name:";
			// 
			// txtCoverToName
			// 
			this.txtCoverToName.Location = new System.Drawing.Point(112, 54);
			this.txtCoverToName.Name = "txtCoverToName";
			this.txtCoverToName.Size = new System.Drawing.Size(240, 20);
			this.txtCoverToName.TabIndex = 47;
			// 
			// label12
			// 
			this.label12.AutoSize = true;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label12.Location = new System.Drawing.Point(3, 7);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(131, 13);
			this.label12.TabIndex = 43;
			this.label12.Text = "Cover Page Overrides";
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.LightGray;
			this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnCancel.Location = new System.Drawing.Point(3, 3);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 32);
			this.btnCancel.TabIndex = 0;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// btnSave
			// 
			this.btnSave.BackColor = System.Drawing.Color.LightGray;
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSave.Location = new System.Drawing.Point(84, 3);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(75, 32);
			this.btnSave.TabIndex = 1;
			this.btnSave.Text = "Save";
			this.btnSave.UseVisualStyleBackColor = false;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.White;
			this.panel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel5.Controls.Add(this.btnCancel);
			this.panel5.Controls.Add(this.btnSave);
			this.panel5.Location = new System.Drawing.Point(673, 454);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(165, 44);
			this.panel5.TabIndex = 5;
			// 
			// frmOutboundFaxConfig
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ClientSize = new System.Drawing.Size(846, 502);
			this.Controls.Add(this.panel5);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.plnEntities);
			this.Controls.Add(this.pnlDescription);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.Name = "frmOutboundFaxConfig";
			this.Text = "Outbound Fax Configuration";
			this.pnlDescription.ResumeLayout(false);
			this.pnlDescription.PerformLayout();
			this.plnEntities.ResumeLayout(false);
			this.plnEntities.PerformLayout();
			this.panel3.ResumeLayout(false);
			this.panel3.PerformLayout();
			this.panel4.ResumeLayout(false);
			this.panel4.PerformLayout();
			this.panel5.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		/// <summary>
		/// Clicking the label toggles the checkbox, which gives it a larger click target.
		/// </summary>
		private void MergeFirstFileLabelClick(object sender, EventArgs e) {
			chkMergeFirstFile.Checked = !chkMergeFirstFile.Checked;
		}

	}
}
