namespace ZalneTec.ErrorHandling
{
    /// <summary>
    /// Carries a typed value together with the error details inherited from GarratroErrorInfo.
    /// </summary>
    public class GarratroResult<T> : GarratroErrorInfo
    {
        public T Result { get; set; }

        public GarratroResult() { }
    }
}
