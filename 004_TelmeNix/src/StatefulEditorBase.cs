/// <summary>
/// 面に対する変更情報を保持するクラスです。
/// 面に対する情報やイベントはこのクラスを呼び出してください。
/// </summary>
#region "MachiningMethodParam"

internal class StatefulEditorBase : IFlagSetter
{
    //♦StatefulEditorBaseプライベートメンバ
    private bool flagged;
    private string message;

    //♦StatefulEditorBaseコンストラクタ
    public StatefulEditorBase()
    {
        flagged = false;
        message = string.Empty;
    }

    //♦クラスを使った関数(関数、サブルーチン)

    /// <summary>
    /// 図面的面と理論的面の数値の整合性チェック結果を取得する。
    /// </summary>
    /// <returns>True：整合 False：整合性異常</returns>
    public bool GetFlagged()
    {
        return flagged;
    }

    /// <summary>
    /// 図面的面と理論的面の数値の整合性チェック結果を設定する。
    /// </summary>
    /// <param name="value">True：整合 False：整合性異常</param>
    public void SetFlagged(bool value)
    {
        flagged = value;
    }

    /// <summary>
    /// 切削方法情報の書式チェック結果を取得する。
    /// </summary>
    public string GetMessage()
    {
        return message;
    }

    /// <summary>
    /// 切削方法情報の書式チェック結果を設定する。
    /// </summary>
    public void SetMessage(string value)
    {
        message = value;
    }

    //♦StatefulEditorBaseオーバーライド

    /// <summary>
    /// 図面的面と理論的面の数値の整合性チェックする
    /// </summary>
    /// <param name="value">数値が異常であった場合:False　正常の場合：True</param>
    public virtual void SetFlag(bool value)
    {
    }

    /// <summary>
    /// 材料取代チェックする
    /// </summary>
    /// <param name="value">数値が異常であった場合:False 正常の場合：True</param>
    /// <param name="reason">詳細</param>
    public virtual void SetFlagWithReason(bool value, string reason)
    {
        // Unlike SetFlag, which does nothing here, this stores both the result and the reason,
        // replacing any earlier message.
        flagged = value;
        message = reason;
    }
}

#endregion
