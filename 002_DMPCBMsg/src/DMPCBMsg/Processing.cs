/*
 * Opens a purchase page for a message code by passing a URL to Process.Start, which lets the shell
 * open it.
 */
using System.Diagnostics;

namespace DMPCBMsg {
  public class Processing {
    private const string BuyAddressRecycleBin = "http://shop.example/order-f3/";
    private const string BuyAddressBrowser = "http://shop.example/order-f4/";

    public void DoIt(string parameter) {
      // The five browser codes share one address and the recycle bin code has its own. Any other
      // code does nothing.
      switch (parameter) {
        case Constants.CodeInternetExplorer:
        case Constants.CodeMozillaFirefox:
        case Constants.CodeGoogleChrome:
        case Constants.CodeOpera:
        case Constants.CodeSafari:
          Process.Start(BuyAddressBrowser);
          break;
        case Constants.CodeRecycleBin:
          Process.Start(BuyAddressRecycleBin);
          break;
      }
    }
  }
}
