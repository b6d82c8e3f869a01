// Stands in for ZXing.Net.Mobile's camera scanner view (a device): there is no camera here, and
// the host hands each code the camera reads to RaiseScanResult.
using Xamarin.Forms;
using ZXing;

namespace ZXing.Net.Mobile.Forms
{
    public delegate void ScanResultDelegate(Result result);

    public class ZXingScannerView : View
    {
        public static readonly BindableProperty IsScanningProperty =
            BindableProperty.Create(nameof(IsScanning), typeof(bool), typeof(ZXingScannerView), false);

        public static readonly BindableProperty IsAnalyzingProperty =
            BindableProperty.Create(nameof(IsAnalyzing), typeof(bool), typeof(ZXingScannerView), true);

        public event ScanResultDelegate OnScanResult;

        public bool IsScanning
        {
            get => (bool)GetValue(IsScanningProperty);
            set => SetValue(IsScanningProperty, value);
        }

        public bool IsAnalyzing
        {
            get => (bool)GetValue(IsAnalyzingProperty);
            set => SetValue(IsAnalyzingProperty, value);
        }

        /// <summary>
        /// A code read by the camera: it reaches OnScanResult while the view scans and analyzes.
        /// </summary>
        public void RaiseScanResult(Result result)
        {
            if (IsScanning && IsAnalyzing)
            {
                OnScanResult?.Invoke(result);
            }
        }
    }
}
