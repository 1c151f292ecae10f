using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace NorraTor.DataViewer.SEMTool
{
    /// <summary>
    /// The custom filter of one grid column (CustomFilterSetting, opened from a column header of
    /// the account, tool and report grids): an operator and a value. On OK, Info holds the
    /// condition as a row-filter expression on the column, which the grid combines with the
    /// column's current filter.
    /// </summary>
    public class CustomFilterDialog : Form
    {
        private static readonly string[] Operators = { "等于", "不等于", "大于", "大于等于", "小于", "小于等于", "包含", "不包含" };
        private static readonly string[] Symbols = { "=", "<>", ">", ">=", "<", "<=", "LIKE", "NOT LIKE" };

        private readonly Label lblColumn = new Label();
        private readonly ComboBox cmbOperator = new ComboBox();
        private readonly TextBox txtValue = new TextBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();

        public CustomFilterDialog()
        {
            Text = "自定义筛选";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(330, 110);

            lblColumn.Location = new Point(12, 15);
            lblColumn.AutoSize = true;
            cmbOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbOperator.Items.AddRange(Operators);
            cmbOperator.SelectedIndex = 0;
            cmbOperator.Location = new Point(12, 42);
            cmbOperator.Width = 100;
            txtValue.Location = new Point(120, 42);
            txtValue.Width = 198;
            btnOK.Text = "确定";
            btnOK.Location = new Point(158, 75);
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(243, 75);
            btnCancel.DialogResult = DialogResult.Cancel;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblColumn, cmbOperator, txtValue, btnOK, btnCancel });
        }

        /// <summary>Field name of the column filtered.</summary>
        public string ColName
        {
            get { return colName; }
            set { colName = value; lblColumn.Text = value; }
        }
        private string colName;

        /// <summary>Type of the column's values: numbers and dates compare as such, the rest as text.</summary>
        public Type ColType { get; set; }

        /// <summary>The condition built on OK, e.g. "[出价] > 1.5" or "[关键词] LIKE '%鲜花%'".</summary>
        public string Info { get; private set; }

        private bool IsNumber
        {
            get
            {
                Type t = Nullable.GetUnderlyingType(ColType ?? typeof(string)) ?? ColType ?? typeof(string);
                return t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(byte)
                    || t == typeof(double) || t == typeof(float) || t == typeof(decimal);
            }
        }

        private bool IsDate
        {
            get
            {
                Type t = Nullable.GetUnderlyingType(ColType ?? typeof(string)) ?? ColType ?? typeof(string);
                return t == typeof(DateTime);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string column = "[" + (ColName ?? string.Empty).Replace("]", "\\]") + "]";
            string symbol = Symbols[cmbOperator.SelectedIndex];
            string value = txtValue.Text.Trim();
            if (symbol.EndsWith("LIKE"))
            {
                // Text match: the value is taken literally (the wildcard characters are escaped).
                string pattern = value.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
                string left = IsNumber || IsDate ? "Convert(" + column + ", 'System.String')" : column;
                Info = left + " " + symbol + " '%" + pattern + "%'";
            }
            else if (IsNumber)
            {
                decimal number;
                if (!decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number))
                {
                    MessageBox.Show("请输入数字！");
                    return;
                }
                Info = column + " " + symbol + " " + number.ToString(CultureInfo.InvariantCulture);
            }
            else if (IsDate)
            {
                DateTime date;
                if (!DateTime.TryParse(value, out date))
                {
                    MessageBox.Show("请输入日期！");
                    return;
                }
                Info = column + " " + symbol + " #" + date.ToString("MM/dd/yyyy HH:mm:ss", CultureInfo.InvariantCulture) + "#";
            }
            else
            {
                Info = column + " " + symbol + " '" + value.Replace("'", "''") + "'";
            }
            DialogResult = DialogResult.OK;
        }
    }
}
