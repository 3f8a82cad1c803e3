namespace CyveZo.AssetStorage
{
    /// <summary>
    /// 準備中の eager バンドルの進捗状況
    /// </summary>
    public struct BundlePreparationProgress
    {
        /// <summary>
        /// eager バンドルの総数
        /// 複数のモデルを渡している場合は、モデル間での重複も考慮されない
        /// </summary>
        public readonly int numAllBundles;

        /// <summary>
        /// 準備済みの eagerバンドルの数
        /// </summary>
        public readonly int numPreparedBundles;

        /// <summary>
        /// numPreparedBundles counts completed bundles and runs from 1 up to numAllBundles, one per
        /// report.
        /// </summary>
        public BundlePreparationProgress(int numAllBundles, int numPreparedBundles)
        {
            this.numAllBundles = numAllBundles;
            this.numPreparedBundles = numPreparedBundles;
        }
    }
}
