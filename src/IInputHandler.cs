namespace DRADEVO
{
    public interface IInputHandler
    {
        /// <summary>
        /// 小さいほど先に入力を受け取る
        /// </summary>
        int priority { get; }

        /// <summary>
        /// 入力を処理したらtrue（後続のハンドラには渡らない）
        /// </summary>
        bool InputUpdate();
    }
}
