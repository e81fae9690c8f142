/*
 * Supplies the tool for placing a picture box. It reports a fixed feature name, builds its cursor
 * from a bitmap in an embedded image list, and declares that it has no panel of its own. Every
 * other IFeatureUI member is passed on unchanged to the FeatureBase implementation.
 * InitializeComponent runs in the constructor before GetCusor can be used, because GetCusor reads
 * the image list that it loads.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DRARINIX.EnSuiteUIUtility;

namespace DRARINIX.Documents.EsPublishDocument
{
	public class InsertPictureBox : FeatureBase, IFeatureUI
	{
		private IContainer components;
		private ImageList cursorImage;

		public InsertPictureBox()
			: base()
		{
			InitializeComponent();
		}

		public string GetFeatureName()
		{
			return "InsertPictureBox";
		}

		public void Initialize()
		{
		}

		/// <summary>
		/// Looks up the bitmap by the key that InitializeComponent gives to image 0, so the two
		/// strings must match. If they differ, the lookup yields null and GetHicon throws. The icon
		/// handle becomes the cursor's image.
		/// </summary>
		public Cursor GetCusor()
		{
			Bitmap bmp = (Bitmap)cursorImage.Images["PictureBox"];
			IntPtr icon = bmp.GetHicon();
			return new Cursor(icon);
		}

		public void ReDraw()
		{
		}

		public void End()
		{
		}

		/// <summary>
		/// With IsFeatureUIDocked and GetFeatureUIHeight, this reports that the tool has no panel,
		/// so there is nothing to dock and the height is 0.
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
				// cursorImage was created with this container, so disposing the container also
				// releases the cursor image list.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region IFeatureUI Members

		/// <summary>
		/// These explicit members route calls made through IFeatureUI to FeatureBase, so interface
		/// callers get the base behaviour without any change.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InsertPictureBox));
			this.cursorImage = new System.Windows.Forms.ImageList(this.components);
			this.myDialog.SuspendLayout();
			this.SuspendLayout();
			// 
			// cursorImage
			// 
			this.cursorImage.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("cursorImage.ImageStream")));
			this.cursorImage.TransparentColor = System.Drawing.Color.Transparent;
			this.cursorImage.Images.SetKeyName(0, "PictureBox");
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Name = "InsertPictureBox";
			this.myDialog.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
