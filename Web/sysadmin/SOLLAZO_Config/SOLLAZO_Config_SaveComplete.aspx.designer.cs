public partial class sysadmin_SOLLAZO_Config_SOLLAZO_Config_SaveComplete {
    
    /// <summary>
    /// MainHeader1 控件。
    /// </summary>
    /// <remarks>
    /// 自动生成的字段。
    /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
    /// </remarks>
    protected global::sysadmin_MainHeader MainHeader1;
}
