namespace telraRen.Uma
{
    /// <summary>
    /// 通用返回结果
    /// </summary>
    public class UM_Return
    {
        /// <summary>
        /// 返回代码
        /// </summary>
        public string Code = "";
        /// <summary>
        /// 状态 1成功 0失败
        /// </summary>
        public int State = 0;
        /// <summary>
        /// 返回信息
        /// </summary>
        public string Message = "";
    }
}
