namespace RenlaNor
{
    /// <summary>One licence record of a product on this computer, as the licence server lists it.</summary>
    public class ProductDetails
    {
        public string strDemoLic;
        public string strPaymentFlag;
        public string strmaintdate;
    }
}
