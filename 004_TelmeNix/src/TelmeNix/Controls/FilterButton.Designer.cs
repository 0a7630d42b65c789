using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TelmeNix.Controls;
using TelmeNix.Filters;

namespace TelmeNix.Controls
{
    public class FilterButton : UserControl
    {
        public FilterButton()
        {
            InitializeComponent();
            ResetFilter(false);            
        }

        #region Множественные инициализации

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Создание управляющих переменных

        ObjectFilter FilterData;
        bool flag_full_setting;
        bool isMultiAddView;

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private TableLayoutPanel FilterButtonContainer;
        private Button FilterDetailsBtn;
        private Button FilterEnableBox;
        private System.Windows.Forms.ImageList checkBoxImages;
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterButton));
            this.FilterButtonContainer = new System.Windows.Forms.TableLayoutPanel();
            this.FilterDetailsBtn = new System.Windows.Forms.Button();
            this.FilterEnableBox = new System.Windows.Forms.Button();
            this.checkBoxImages = new System.Windows.Forms.ImageList(this.components);
            this.FilterButtonContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // FilterButtonContainer
            // 
            this.FilterButtonContainer.BackColor = System.Drawing.Color.Transparent;
            this.FilterButtonContainer.ColumnCount = 2;
            this.FilterButtonContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.FilterButtonContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.FilterButtonContainer.Controls.Add(this.FilterDetailsBtn, 1, 0);
            this.FilterButtonContainer.Controls.Add(this.FilterEnableBox, 0, 0);
            this.FilterButtonContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilterButtonContainer.Location = new System.Drawing.Point(0, 0);
            this.FilterButtonContainer.Margin = new System.Windows.Forms.Padding(0);
            this.FilterButtonContainer.Name = "FilterButtonContainer";
            this.FilterButtonContainer.RowCount = 1;
            this.FilterButtonContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.FilterButtonContainer.Size = new System.Drawing.Size(50, 25);
            this.FilterButtonContainer.TabIndex = 0;
            // 
            // FilterDetailsBtn
            // 
            this.FilterDetailsBtn.BackColor = System.Drawing.Color.Transparent;
            this.FilterDetailsBtn.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilterDetailsBtn.FlatAppearance.BorderSize = 0;
            this.FilterDetailsBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FilterDetailsBtn.Image = ((System.Drawing.Image)(resources.GetObject("FilterDetailsBtn.Image")));
            this.FilterDetailsBtn.Location = new System.Drawing.Point(25, 0);
            this.FilterDetailsBtn.Margin = new System.Windows.Forms.Padding(0);
            this.FilterDetailsBtn.Name = "FilterDetailsBtn";
            this.FilterDetailsBtn.Size = new System.Drawing.Size(25, 25);
            this.FilterDetailsBtn.TabIndex = 0;
            this.FilterDetailsBtn.UseVisualStyleBackColor = false;
            this.FilterDetailsBtn.Click += new System.EventHandler(this.FilterDetailsBtn_Click);
            // 
            // FilterEnableBox
            // 
            this.FilterEnableBox.BackColor = System.Drawing.Color.Transparent;
            this.FilterEnableBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FilterEnableBox.FlatAppearance.BorderSize = 0;
            this.FilterEnableBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.FilterEnableBox.ImageIndex = 1;
            this.FilterEnableBox.ImageList = this.checkBoxImages;
            this.FilterEnableBox.Location = new System.Drawing.Point(0, 0);
            this.FilterEnableBox.Margin = new System.Windows.Forms.Padding(0);
            this.FilterEnableBox.Name = "FilterEnableBox";
            this.FilterEnableBox.Size = new System.Drawing.Size(25, 25);
            this.FilterEnableBox.TabIndex = 1;
            this.FilterEnableBox.UseVisualStyleBackColor = false;
            this.FilterEnableBox.Click += new System.EventHandler(this.FilterEnableBox_Click);
            // 
            // checkBoxImages
            // 
            this.checkBoxImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("checkBoxImages.ImageStream")));
            this.checkBoxImages.TransparentColor = System.Drawing.Color.Transparent;
            this.checkBoxImages.Images.SetKeyName(0, "1300736174_checkbox_checked.png");
            this.checkBoxImages.Images.SetKeyName(1, "1300736191_checkbox.png");
            // 
            // FilterButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.FilterButtonContainer);
            this.Name = "FilterButton";
            this.Size = new System.Drawing.Size(50, 25);
            this.FilterButtonContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Публичное свойство: состояние фильтра (вкл/выкл)
        /// </summary>
        public bool FilterEnable
        {
            get
            {
                return flag_full_setting;
            }
            set 
            {
                flag_full_setting = value;
            }
        }

        /// <summary>
        /// Публичный метод: возвращение фильтра
        /// </summary>
        public ObjectFilter Filter
        {
            get
            {
                if (!flag_full_setting)
                    return new ObjectFilter();
                else
                    return FilterData;
            }
        }

        /// <summary>
        /// Метод установки параметров фильтра
        /// </summary>
        /// <param name="isMultiAddView">Статус запрета/разрешения фильтра</param>
        internal void ResetFilter(bool isMultiAddView)
        {            
            flag_full_setting = false;
            FilterEnableBox.ImageIndex = 1;            
            FilterData = new ObjectFilter();
            this.isMultiAddView = isMultiAddView;
        }

        //Событие: Изменение состояния фильтра
        public event FilterButtonEventHandler FilterEnableValueChanged;
        
        /// <summary>
        /// ВЫЗОВ: Изменение состояния фильтра
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnFilterEnableValueChanged(object sender, object e)
        {
            if (FilterEnableValueChanged != null)
                FilterEnableValueChanged(sender, e);
        }


        /// <summary>
        /// Отработчик нажатия на кнопку фильтра
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterEnableBox_Click(object sender, EventArgs e)
        {
            FilterEnableBox.ImageIndex = (FilterEnableBox.ImageIndex == 0) ? 1 : 0;
            flag_full_setting = (FilterEnableBox.ImageIndex == 0) ? true : false;
            OnFilterEnableValueChanged(this, null);
        }

        
        //Событие: Активация экрана настройки фильтр
        public event FilterButtonEventHandler FilterDetailsBtnClicked;
        
        /// <summary>
        /// ВЫЗОВ: Активация экрана настройки фильтра
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public object OnFilterDetailsBtnClicked(object sender, object e)
        {
            if (FilterDetailsBtnClicked != null)
                return FilterDetailsBtnClicked(sender, e);
            return null;
        }

        /// <summary>
        /// Отработчик активации экрана настройки фильтра
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FilterDetailsBtn_Click(object sender, EventArgs e)
        {
            var i_data = OnFilterDetailsBtnClicked(this, null);
            List<string> types = new List<string>();
            List<string> sheets = new List<string>();
            List<string> views = new List<string>();
                            
            if (i_data != null)
            {
                types = (List<string>)((object[])i_data)[0];
                sheets = (List<string>)((object[])i_data)[1];
                views = (List<string>)((object[])i_data)[2];
            }
            
            Point ia_source_position = FilterDetailsBtn.PointToScreen(Point.Empty);

			FilterForm the_form = new FilterForm(FilterData, types, sheets, views, isMultiAddView);
            the_form.StartPosition = FormStartPosition.Manual;
            the_form.Location = new Point(ia_source_position.X + FilterDetailsBtn.Width, ia_source_position.Y + FilterDetailsBtn.Height);

            var answer = the_form.ShowDialog();
            if (answer != DialogResult.OK)
                return;

            var temp = FilterData;
            FilterData = the_form.BuildFilter();
            
            if (temp.Equals(FilterData))
                return;
                
            if (FilterData.IsEmpty())
            {
                flag_full_setting = false;
                FilterEnableBox.ImageIndex = 1;                
                OnFilterEnableValueChanged(this,null);
                return;
            }
            
            flag_full_setting = true;
            FilterEnableBox.ImageIndex = 0;            
            OnFilterEnableValueChanged(this, null);
        }
    }
}
