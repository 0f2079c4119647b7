/*
 * Lets the user choose which local IP address the application uses, and remembers that choice in a
 * profile setting. GetLocalIPAddressIndex lists the local addresses and looks for the saved one.
 * If it is not found, ChangeLocalIPAddress shows this dialog when more than one address exists, or
 * takes index 0 otherwise, and saves the chosen address. The dialog lists the addresses and
 * preselects SelectedIndex when it loads. OK or a double-click copies the list selection back to
 * SelectedIndex and closes it, so callers set SelectedIndex before ShowDialog.
 */
using System;
using System.Net;
using System.Windows.Forms;
using MELDARIA.IPConfigHelper;
using MELDARIA.WPFHelper;
using EV700Manager.Language;


/// ***************************************************
/// @file   SelectLocalIPDlg.cs
/// 
/// @brief  クライアント側のIPアドレス選択用ダイアログクラス
/// ***************************************************
namespace EV700Manager.NetworkConfig
{
  /// <summary>
  /// クライアント側のIPアドレス選択用ダイアログクラス
  /// </summary>
  public class SelectLocalIPDlg : Form
  {
    // サブキー名
    private const string m_sKeyNameForSettings = "NetworkSettings";

    /// <summary>
    /// Profile section name: the file name of ProfileHelper.GetAppPath() without directory or
    /// extension, so a path ending in EV700Manager.exe gives EV700Manager.
    /// </summary>
    static readonly string m_sAppNameForSettings = System.IO.Path.GetFileNameWithoutExtension( ProfileHelper.GetAppPath() ); 

    #region ==================== クラス変数 ====================

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Button m_btnOK;
    private System.Windows.Forms.Label m_lblMessage;
    private System.Windows.Forms.ListBox m_lbNICAddress;

    #endregion

    #region ==================== プロパティ ====================
    
    /// <summary>
    /// 選択されたIPアドレスのインデックスを返します。
    /// </summary>
    public int SelectedIndex{ get; private set; }

      #endregion

    #region ==================== コンストラクタ ====================

    /// <summary>
    /// コンストラクタです。
    /// </summary>
    public SelectLocalIPDlg( IPAddress[] aryLocalAddr )
    {
      try
      {
        this.InitializeComponent();
      
        // Items keep the array order, so a list index maps straight back into aryLocalAddr.
        foreach( IPAddress addr in aryLocalAddr )
        {
          m_lbNICAddress.Items.Add( addr );
        }

		// 言語対応
		this.Text				= EV700Manager.Language.Resource.IP_PC_IPCHOICE;
		m_lblMessage.Text		= EV700Manager.Language.Resource.IP_MES_PC_IPCHOICE;
		m_btnOK.Text			= EV700Manager.Language.Resource.INF_00299;
	  }
      catch( Exception ex )
      {
        LoggingHelper.ErrorLog( ex );
        // Rethrown after logging, so the caller sees the construction failure.
        throw ex;
      }
    }

    #endregion

    #region ==================== 画面ハンドラー ====================

    /// <summary>
    /// 画面ロード時のハンドラーです。
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">イベント情報</param>
    private void SelectLocalIPDlg_Load( object sender, EventArgs e )
    {
      try
      {
        // Runs after the caller has set SelectedIndex, so a preset 0 opens with the first address
        // highlighted.
        m_lbNICAddress.SelectedIndex = this.SelectedIndex;
      }
      catch( Exception ex )
      {
        LoggingHelper.ErrorLog( ex );
      }
    }

    /// <summary>
    /// OKボタンが押された時のハンドラーです。
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">イベント情報</param>
    private void m_btnOK_Click( object sender, EventArgs e )
    {
      try
      {
        // With nothing selected the ListBox reports -1, which ChangeLocalIPAddress treats as no
        // choice. Closing by the window's close box skips this, so the preset value stays.
        this.SelectedIndex = m_lbNICAddress.SelectedIndex;
        this.Close();
      }
      catch( Exception ex )
      {
        LoggingHelper.ErrorLog( ex );
      }
    }

    /// <summary>
    /// リスト項目がダブルクリックされた時のハンドラーです。
    /// </summary>
    /// <param name="sender">送信元</param>
    /// <param name="e">イベント情報</param>
    private void m_lbNICAddress_DoubleClick( object sender, EventArgs e )
    {
      try
      {
        // A double-click accepts the clicked item exactly as OK does.
        this.SelectedIndex = m_lbNICAddress.SelectedIndex;
        this.Close();
      }
      catch( Exception ex )
      {
        LoggingHelper.ErrorLog( ex );
      }
    }

    #endregion

    #region ==================== IP Address処理メソッド ====================

    /// <summary>
    /// ネットワークアダプタのIPアドレスのインデックスを取得する
    /// </summary>
    /// <param name="wndParent">親ウィンドウ</param>
    /// <returns></returns>
    public static int GetLocalIPAddressIndex( Form wndParent )
    {
      IPAddress[] aryAddress = IPConfig.EnumLocalAddress();
      string sIPAddress = ProfileHelper.GetProfileString( m_sAppNameForSettings, m_sKeyNameForSettings, "LocalIPAddress", "" );

      int index = -1;
      int cnt = 0;
      foreach( IPAddress address in aryAddress )
      {
        if( address.ToString() == sIPAddress )
        {
          index = cnt;
          break;
        }
        cnt++;
      }

      // The saved address is not among the current ones, or none was saved, so the user is asked
      // again.
      if( index < 0 )
      {
        index = ChangeLocalIPAddress( wndParent );
      }

      return index;
    }

    /// <summary>
    /// ネットワークアダプタのIPアドレスを保存する
    /// </summary>
    /// <param name="sNewAddress">新アドレス</param>
    public static void SetLocalIPAddress( string sNewAddress )
    {
      ProfileHelper.WriteProfileString( m_sAppNameForSettings, m_sKeyNameForSettings, "LocalIPAddress", sNewAddress );
    }

    /// <summary>
    /// ネットワークアダプタのIPアドレスを選択し保存する
    /// </summary>
    /// <param name="wndParent"></param>
    /// <returns></returns>
    private static int ChangeLocalIPAddress( Form wndParent )
    {
      int index = -1;
      IPAddress[] aryAddress = IPConfig.EnumLocalAddress();
      // With a single address, it is taken without showing the dialog.
      if( aryAddress.Length > 1 )
      {
        SelectLocalIPDlg dlg = new SelectLocalIPDlg( aryAddress );
        // Preselects the first entry, so the dialog opens with an item already chosen.
        dlg.SelectedIndex = 0;
        dlg.ShowDialog( wndParent );
        index = dlg.SelectedIndex;
      }
      else
      {
        index = 0;
      }

      // Only a real choice is saved. A -1 leaves the setting as it was and is returned to the
      // caller.
      if( index >= 0 )
      {
        SetLocalIPAddress( aryAddress[index].ToString() );
      }

      return index;
    }

    #endregion

    #region ==================== InitializeComponent ====================

    protected override void Dispose( bool disposing )
    {
        // Frees the designer container's components only on explicit disposal, not from a
        // finalizer.
        if( disposing && (components != null) )
        {
            components.Dispose();
        }
      base.Dispose( disposing );
    }

    #region Windows フォーム デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this.m_btnOK = new System.Windows.Forms.Button();
      this.m_lblMessage = new System.Windows.Forms.Label();
      this.m_lbNICAddress = new System.Windows.Forms.ListBox();
      this.SuspendLayout();
      // 
      // m_btnOK
      // 
      this.m_btnOK.Location = new System.Drawing.Point( 78, 160 );
      this.m_btnOK.Name = "m_btnOK";
      this.m_btnOK.Size = new System.Drawing.Size( 96, 28 );
      this.m_btnOK.TabIndex = 3;
      this.m_btnOK.Text = "OK";
      this.m_btnOK.UseVisualStyleBackColor = true;
      this.m_btnOK.Click += new System.EventHandler( this.m_btnOK_Click );
      // 
      // m_lblMessage
      // 
      this.m_lblMessage.AutoSize = true;
      this.m_lblMessage.Location = new System.Drawing.Point( 25, 18 );
      this.m_lblMessage.Name = "m_lblMessage";
      this.m_lblMessage.Size = new System.Drawing.Size( 208, 24 );
      this.m_lblMessage.TabIndex = 5;
      this.m_lblMessage.Text = "PCに複数のIPアドレスが設定されています。\r\nどれかひとつを選択してください。";
      // 
      // m_lbNICAddress
      // 
      this.m_lbNICAddress.FormattingEnabled = true;
      this.m_lbNICAddress.ItemHeight = 12;
      this.m_lbNICAddress.Location = new System.Drawing.Point( 27, 53 );
      this.m_lbNICAddress.Name = "m_lbNICAddress";
      this.m_lbNICAddress.Size = new System.Drawing.Size( 206, 88 );
      this.m_lbNICAddress.TabIndex = 6;
      this.m_lbNICAddress.DoubleClick += new System.EventHandler( this.m_lbNICAddress_DoubleClick );
      // 
      // SelectLocalIPDlg
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size( 253, 206 );
      this.Controls.Add( this.m_lbNICAddress );
      this.Controls.Add( this.m_lblMessage );
      this.Controls.Add( this.m_btnOK );
      this.Name = "SelectLocalIPDlg";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "PC側IPアドレスの選択";
      this.Load += new System.EventHandler( this.SelectLocalIPDlg_Load );
      this.ResumeLayout( false );
      this.PerformLayout();

    }

    #endregion

    #endregion
  }
}
