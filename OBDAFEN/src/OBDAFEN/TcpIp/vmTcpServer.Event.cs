/*
 * Handles the control's own load, paint, resize and mouse events, plus the button on the help tab.
 * Load fills the local address list and pushes the stored settings into the controls. Resize and
 * Load place a 10 px collapse square at the right end of the tab row. MouseMove records the cursor
 * and repaints that square; Paint colors it by hover and shapes it by collapse state; a MouseClick
 * inside it toggles Collapse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OBDAFEN.TcpIp
{
    public partial class vmTcpServer
    {
        /// <summary>
        /// 显示激活窗口或授权信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnActivate_Click( object sender , EventArgs e )
        {
            // The button's text picks the dialog: with the designer text the activation form
            // opens, and any other text opens the license details for the current license.
            if ( btnActivate.Text == "点击查看更多功能" )
            {
                OBDAFEN.ActivationControls.ActivationForm helpForm = new OBDAFEN.ActivationControls.ActivationForm();
                helpForm.ShowDialog();
            }
            else
            {
                OBDAFEN.ActivationControls.LicenseInfoForm licInfoForm = new OBDAFEN.ActivationControls.LicenseInfoForm(
                    OBDAFEN.ActivationControls.vmLicenseVerification.License );
                licInfoForm.ShowDialog();
            }
        }

        /// <summary>
        /// 加载事件--填充本机IP列表并显示配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vmTcpServer_Load( object sender , EventArgs e )
        {
            //本机IP列表
            foreach ( var item in localIps )
                cbLocalIp.Items.Add( item );
            // With addresses present and none chosen, the first is selected, which fires
            // cbLocalIp_SelectedIndexChanged and writes it back into localNetworkAddress;
            // otherwise the stored address is selected by value.
            if ( cbLocalIp.Items.Count > 0 && String.IsNullOrEmpty( localNetworkAddress ) )
                cbLocalIp.SelectedIndex = 0;
            else
            {
                cbLocalIp.SelectedItem = localNetworkAddress;
            }

            UpdateConfigView();
            Rectangle rect = tabControl1.GetTabRect( 0 );
            // Example: a control 264 px wide and a tab rect with top 2 and height 18 give a square
            // at x 250, y 2 + (18 - 10) / 2 = 6, ending 4 px before the right edge.
            collapseButton = new Rectangle( this.Width - 14 , rect.Top + ( rect.Height - 10 ) / 2 , 10 , 10 );
            bool flg = bShowLog;
            bShowLog = true;
            licenseCountdown = 0;
            btnActivate.Visible = false;
            bShowLog = flg;
        }

        /// <summary>
        /// 绘图事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vmTcpServer_Paint( object sender , PaintEventArgs e )
        {
            if ( this.collapseButton.Contains( this.cursorPoint ) )
            {
                if ( this.expandedHeight == 0 )
                    e.Graphics.FillRectangle( Brushes.Green , this.collapseButton );
                else
                {
                    Rectangle rc = this.collapseButton;
                    // Collapsed, the 10 px square shrinks by 3 px top and bottom to a 10 x 4 bar,
                    // so the shape shows the state and the color shows hover.
                    rc.Inflate( 0 , -3 );
                    e.Graphics.FillRectangle( Brushes.Green , rc );
                }
            }
            else
            {
                if ( this.expandedHeight == 0 )
                    e.Graphics.FillRectangle( Brushes.DarkGoldenrod , this.collapseButton );
                else
                {
                    Rectangle rc = this.collapseButton;
                    rc.Inflate( 0 , -3 );
                    e.Graphics.FillRectangle( Brushes.DarkGoldenrod , rc );
                }
            }
        }

        /// <summary>
        /// 大小改变时重新计算缩小按钮位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vmTcpServer_Resize( object sender , EventArgs e )
        {
            Rectangle rect = tabControl1.GetTabRect( 0 );
            collapseButton = new Rectangle( this.Width - 14 , rect.Top + ( rect.Height - 10 ) / 2 , 10 , 10 );
        }

        /// <summary>
        /// 点击缩小按钮时切换缩小/还原
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void vmTcpServer_MouseClick( object sender , MouseEventArgs e )
        {
            if ( collapseButton.Contains( e.Location ) )
                Collapse = !Collapse;
        }

        private void vmTcpServer_MouseMove( object sender , MouseEventArgs e )
        {
            this.cursorPoint = e.Location;
            // Only the button area is repainted, so Paint can switch its color when the cursor
            // enters or leaves it.
            this.Invalidate( collapseButton , true );
        }
    }
}
