/*
 * Shows a template's general info fields in an editable panel and reports each edit to the owner
 * through the GI_Field_Changed delegate. The constructor sets localized label text and fills the
 * boxes from its arguments, then tries to show the picture at picPath. Afterwards, each text box's
 * Validated handler and both picture buttons call OnGI_Field_Changed with the new value and a
 * fieldName tag. A subscriber can then tell from that tag which value to store.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelmeNix.Forms.InfoControls
{
    /// <summary>
    /// Class:GeneralInfoUserControl, 
    /// GroupName:InfoControls, 
    /// ClassName:TelmeNix.Forms.InfoControls.GeneralInfoUserControl
    /// </summary>
    public partial class GeneralInfoUserControl : UserControl
    {
        /// <summary>
        /// Field enumeration to define the general field name
        /// </summary>
        public enum fieldName
        {
            /// <summary>
            /// Each value tags the field a change notification carries. Pic_Path is sent both when
            /// a picture is loaded and when it is cleared.
            /// </summary>
            Item_No = 0,
            RE = 1,
            Cat_No = 2,
            Drg_No = 3,
            Version = 4,
            Description = 5,
            Order_No = 6,
            Cust_Name = 7,
            Pic_Path = 8,
            Other = 9,
            TemplateName = 10
        }

        /// <summary>
        /// Define a customized delegate
        /// </summary>
        /// <param name="val">value of an target object</param>
        /// <param name="field">field name that an target object corresponds</param>
        public delegate void GeneralInfoEventHandler(object sender, string val, fieldName field);
        /// <summary>
        /// Declare General information changed event
        /// </summary>
        public GeneralInfoEventHandler GI_Field_Changed;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="picPath">path of the picture to show</param>
        /// <param name="templateName">name of the template</param>
        public GeneralInfoUserControl(string itemNo,
                                    string re,
                                    string catNo,
                                    string drgNo,
                                    string version,
                                    string itemDescription,
                                    string orderNo,
                                    string customerName,
                                    string picPath,
                                    string templateName)
        {
            // Must run first: it creates every label, box and the dialog that the lines below set.
            // Any earlier access would throw NullReferenceException.
            InitializeComponent();

            // Replaces the designer's English captions with strings looked up in IGManager.Strings
            // for IGManager.Culture.
            labelTemplateName.Text = IGManager.Strings.GetString("TemplateName", IGManager.Culture);
            lablePictureBox.Text = IGManager.Strings.GetString("PictureBox", IGManager.Culture);
            labelItemDescription.Text = IGManager.Strings.GetString("ItemDescription", IGManager.Culture);
            labelItemNO.Text = IGManager.Strings.GetString("ItemNo", IGManager.Culture);
            labelVersion.Text = IGManager.Strings.GetString("Version", IGManager.Culture);
            labelDrgNo.Text = IGManager.Strings.GetString("DrgNo", IGManager.Culture);
            labelRE.Text = IGManager.Strings.GetString("RE", IGManager.Culture);
            labelCatNO.Text = IGManager.Strings.GetString("CatNo", IGManager.Culture);
            labelCustomerName.Text = IGManager.Strings.GetString("CustomerName", IGManager.Culture);
            labelOrderNo.Text = IGManager.Strings.GetString("OrderNo", IGManager.Culture);
            groupBoxMoreInfo.Text = IGManager.Strings.GetString("MoreInfo", IGManager.Culture);
            buttonClearPic.Text = IGManager.Strings.GetString("ClearPic", IGManager.Culture);
            buttonLoadPicture.Text = IGManager.Strings.GetString("BrowsePic", IGManager.Culture);
            groupBoxMoreInfo.Text = IGManager.Strings.GetString("MoreInfo", IGManager.Culture);
            groupBox_GI.Text = IGManager.Strings.GetString("GI", IGManager.Culture);
            // Plain Text assignments raise no GI_Field_Changed, because the handlers hang on
            // Validated, which fires only when focus leaves a control.
            this.txtTemplateName.Text = templateName;
            this.txt_Item_No.Text = itemNo;
            this.txt_RE.Text = re;
            this.txt_Cat_No.Text = catNo;
            this.txt_Drg_No.Text = drgNo;
            this.txt_Version.Text = version;
            this.rtxt_Item_Description.Text = itemDescription;
            this.txt_Order_No.Text = orderNo;
            this.txt_Cat_Name.Text = customerName;
            try
            {
                // The path is shown before loading so that the catch below can undo it. An empty
                // or null path, or a file that cannot be read as an image, makes Load throw. The
                // box is then emptied, so it never shows a path without its picture.
                this.txt_Pic_Path.Text = picPath;
                pictureBoxPicture.Load(txt_Pic_Path.Text);
            }
            catch (Exception ex)
            {
                this.txt_Pic_Path.Text = String.Empty;
            }
        }

        /// <summary>
        /// Raise event of GeneralInfoEventHandler
        /// </summary>
        /// <param name="val">value of an target object</param>
        /// <param name="field">field name that an target object corresponds</param>
        public void OnGI_Field_Changed(object sender, string val, fieldName field)
        {
            // GI_Field_Changed is a public delegate field, not an event, so it stays null until
            // someone assigns it. Outside code can also replace or invoke it directly.
            if (GI_Field_Changed != null)
            {
                this.GI_Field_Changed(sender, val, field);
            }
        }

        private void btn_Load_Picture_Click(object sender, EventArgs e)
        {
            DialogResult d = openPictureDialog.ShowDialog();
            // Cancelling the dialog leaves the picture and path untouched and raises nothing.
            if (d != DialogResult.OK)
            {
                return;
            }
            try
            {
                // Load runs before the path box and the notification. A file that fails to load
                // therefore keeps the old picture and path and sends no change.
                pictureBoxPicture.Load(openPictureDialog.FileName);
                this.txt_Pic_Path.Text = openPictureDialog.FileName;
                //上傳圖片路徑
                OnGI_Field_Changed(this, openPictureDialog.FileName, fieldName.Pic_Path);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Load Picture Fail!");
            }
        }

        private void btn_Clear_Pic_Click(object sender, EventArgs e)
        {
            // An empty string is sent as Pic_Path so the subscriber learns the picture was
            // removed.
            this.txt_Pic_Path.Text = String.Empty;
            pictureBoxPicture.Image = null;
            //更新圖片路徑
            OnGI_Field_Changed(this, txt_Pic_Path.Text, fieldName.Pic_Path);
        }

        /// <summary>
        /// Each Validated handler forwards the box's current text with its own tag. Validated fires
        /// whenever focus leaves after validation passes, so the same unchanged value can be sent
        /// again.
        /// </summary>
        private void txt_Item_No_Validated(object sender, EventArgs e)
        {
            OnGI_Field_Changed(this, txt_Item_No.Text, fieldName.Item_No);
        }

        private void txt_RE_Validated(object sender, EventArgs e)
        {
            OnGI_Field_Changed(this, txt_RE.Text, fieldName.RE);
        }

        private void txt_Cat_No_Validated(object sender, EventArgs e)
        {
            OnGI_Field_Changed(this, txt_Cat_No.Text, fieldName.Cat_No);
        }

        private void txt_Drg_No_Validated(object sender, EventArgs e)
        {
            OnGI_Field_Changed(this, txt_Drg_No.Text, fieldName.Drg_No);
        }

        private void txt_Version_Validated(object sender, EventArgs e)
        {
            OnGI_Field_Changed(this, txt_Version.Text, fieldName.Version);
        }

        private void rtxt_Item_Description_Validated(object sender, EventArgs e)
        {
            OnGI_Field_Changed(this, rtxt_Item_Description.Text, fieldName.Description);
        }

        private void txt_Order_No_Validated(object sender, EventArgs e)
        {
            OnGI_Field_Changed(this, txt_Order_No.Text, fieldName.Order_No);
        }

        /// <summary>
        /// The txt_Cat_Name box sits beside the Customer Name label and reports as Cust_Name.
        /// </summary>
        private void txt_Cat_Name_Validated(object sender, EventArgs e)
        {
            OnGI_Field_Changed(this, txt_Cat_Name.Text, fieldName.Cust_Name);
        }

        private void txt_Template_Name_Validated(object sender, EventArgs e)
        {
            // TemplateName is reported like the other text fields, whenever focus leaves its box.
            OnGI_Field_Changed(this, txtTemplateName.Text, fieldName.TemplateName);
        }
    }
}
