/*
 * Supplies the tool for placing a text box. It gives a fixed feature name, builds its cursor from
 * a bitmap loaded into an image list from embedded resources, and declares that it has no panel of
 * its own. All remaining IFeatureUI members are forwarded unchanged to FeatureBase. The
 * constructor must run InitializeComponent first, since GetCusor depends on the image list being
 * filled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.Documents.EsPublishDocument
{
	public class InsertTextBox : FeatureBase, IFeatureUI
	{
		private IContainer components;
		private ImageList cursorImage;

		public InsertTextBox()
			: base()
		{
			InitializeComponent();
		}

		public string GetFeatureName()
		{
			return "InsertTextBox";
		}

		public void Initialize()
		{
		}

		public void ReDraw()
		{
		}

		/// <summary>
		/// Fetches image 0 through the key "TextBox" set in InitializeComponent. A mismatched key
		/// returns null, and the GetHicon call then throws. The resulting icon handle becomes the
		/// cursor.
		/// </summary>
		public Cursor GetCusor()
		{
			Bitmap bmp = (Bitmap)cursorImage.Images["TextBox"];
			IntPtr icon = bmp.GetHicon();
			return new Cursor(icon);
		}

		public void End()
		{
		}

		/// <summary>
		/// Along with IsFeatureUIDocked and GetFeatureUIHeight, this tells the host that the tool
		/// has no panel, so nothing is docked and the height is 0.
		/// </summary>
		public bool HasUI()
		{
			return false;
		}

		public bool IsFeatureUIDocked()
		{
			return false;
		}

		public int GetFeatureUIHeight()
		{
			return 0;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// The image list was constructed with this container as its owner, so disposing
				// the container also disposes it.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region IFeatureUI Members

		/// <summary>
		/// Explicit interface members forward each IFeatureUI call to the matching FeatureBase
		/// member without altering arguments or results.
		/// </summary>
		string IFeatureUI.GetFeatureType()
		{
			return base.GetFeatureType();
		}

		void IFeatureUI.OkButtonClicked()
		{
			base.OkButtonClicked();
		}

		void IFeatureUI.CancelButtonClicked()
		{
			base.CancelButtonClicked();
		}

		void IFeatureUI.HelpButtonClicked()
		{
			base.HelpButtonClicked();
		}

		DRARINIX.EnSuiteUIUtility.IDocument IFeatureUI.Document
		{
			get
			{
				return base.Document;
			}
			set
			{
				base.Document = value;
			}
		}

		bool IFeatureUI.IsTreeFeatureTool()
		{
			return base.IsTreeFeatureTool();
		}

		int IFeatureUI.ValidateInput()
		{
			return base.ValidateInput();
		}

		string IFeatureUI.GetSubToolbar()
		{
			return base.GetSubToolbar();
		}

		string IFeatureUI.GetDisplayTitle()
		{
			return base.GetDisplayTitle();
		}

		bool IFeatureUI.IsSubToolbarMultiSelect()
		{
			return base.IsSubToolbarMultiSelect();
		}

		bool IFeatureUI.ShowSubToolbar()
		{
			return base.ShowSubToolbar();
		}

		void IFeatureUI.SetSubOption(string value, bool bChecked)
		{
			base.SetSubOption(value, bChecked);
		}

		#endregion


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertTextBox));
			this.cursorImage = new System.Windows.Forms.ImageList(this.components);
			this.myDialog.SuspendLayout();
			this.SuspendLayout();
			// 
			// cursorImage
			// 
			this.cursorImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("cursorImage.ImageStream")));
			this.cursorImage.TransparentColor = System.Drawing.Color.Transparent;
			this.cursorImage.Images.SetKeyName(0, "TextBox");
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "InsertTextBox";
			this.myDialog.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
