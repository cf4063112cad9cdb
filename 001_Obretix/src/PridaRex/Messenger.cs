using System.Linq;
using System.Windows;
using MessageBoxUtils;

namespace PridaRex
{
    /// <summary>
    /// The messenger class
    /// </summary>
    public class Messenger
    {
        /// <summary>
        /// The ok cancel type enumerator
        /// </summary>
        public enum OkCancelType
        {
            /// <summary>
            /// Each value has its own case in MessageOkCancel; a value without one shows a box with
            /// an empty caption and message.
            /// </summary>
            StartScan,
            StopScan,
            StartDetox,
            StopDetox,
            DetoxMode,
            ScanMode,
            InternetExplorerClose,
            MozillaFirefoxClose,
            SafariClose,
            OperaClose,
            GoogleChromeClose,
            ClosePridaRex,
            NewVersion
        }

        // show buy after detoxing message
        const string MessageBuyAfterDetoxing = "Would you like to purchase PridaRex Pro now and unlock all detox and sub-detox functions for the complete PC deep-clean - backed by our rock-solid 60 day money back guarantee?";
        const string CaptionBuyAfterDetoxing = "Detox Completed!";

        // show locked message texts
        const string CaptionOptionLocked = "Option Locked";
        const string MessageOptionLocked = "This option is only available in the Pro version of PridaRex.";

        // Detox ok cancel message 
        const string DetoxMessageFirstPart = "You are about to detox ";
        /// <summary>
        /// The leading and trailing spaces join the two counts passed in, so callers pass them
        /// without padding.
        /// </summary>
        const string DetoxMessageMiddlePart = " of junk files out of a possible ";
        /// <summary>
        /// The blank line from "\n\n" separates the counts from the closing question appended in
        /// MessageOkCancel.
        /// </summary>
        const string DetoxMessageEndPart = "! To detox and clean up all problems found you will need to unlock the full PridaRex Pro version.\n\n";

        /// <summary>
        /// Shows the message that an option is locked
        /// </summary>
        public static void ShowLocked()
        {
            // Informational only: a single OK button and no result returned.
            Messenger.Show(MessageOptionLocked, CaptionOptionLocked, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// The show Function created to show message box messages
        /// </summary>
        /// <param name="message">The message</param>
        /// <param name="caption">The caption</param>
        /// <param name="button">The button</param>
        /// <param name="icon">The icon</param>
        public static void Show(string message, string caption, MessageBoxButton button, MessageBoxImage icon)
        {
            // The dialog result is discarded, so use this only where the user makes no choice.
            WPFMessageBox.Show(message, caption, button, icon);
        }

        /// <summary>
        /// The buy Function created to show the buy message with a "Yes" and a "No"
        /// </summary>
        /// <returns>True if the user pressed "Yes"</returns>
        public static bool MessageBuyCancel()
        {
            // Any answer other than Yes, including closing the box, counts as a refusal.
            return (WPFMessageBox.Show(MessageBuyAfterDetoxing, CaptionBuyAfterDetoxing, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes);
        }

        /// <summary>
        /// The ok cancel Function created to show message box messages of a "Ok" and a "Cancel"
        /// </summary>
        /// <param name="messageType">The message type</param>
        /// <param name="additionalMessage1">The first additional message</param>
        /// <param name="additionalMessage2">The second additional message</param>
        /// <returns>True if the user pressed "Ok"</returns>
        public static bool MessageOkCancel(OkCancelType messageType, string additionalMessage1 = "", string additionalMessage2 = "")
        {
            // store message and caption
            string message = "";
            // Both stay empty if messageType matches no case, and the box is still shown with
            // empty text.
            string caption = "";

            // go through, set message, caption every type
            switch (messageType)
            {
                // Most cases only set the text and break to the shared OK/Cancel box at the end,
                // where only OK returns true and Cancel is the default button.
                case OkCancelType.StartScan:

                    // store message
                    caption = "Start Scan";
                    message = "Ready to start your scan?";
                    break;

                case OkCancelType.StopScan:

                    // store message
                    caption = "Stop Scan";
                    message = "Stopping the current scan will mean the current process will be ended";
                    break;

                // if start detox
                case OkCancelType.StartDetox:

                    // store message
                    caption = "Start Detox";
                    // With "120 MB" and "450 MB" this reads "You are about to detox 120 MB of junk
                    // files out of a possible 450 MB! To detox ...", then a blank line and the
                    // question. Empty arguments leave gaps in the sentence.
                    message = DetoxMessageFirstPart + additionalMessage1 + DetoxMessageMiddlePart + additionalMessage2 + DetoxMessageEndPart + "Ready to start the detox?";

                    // Returns here instead of breaking, so this type passes its own default result
                    // rather than the shared Cancel.
                    return (WPFMessageBox.Show(message, caption, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.No) == MessageBoxResult.OK);
                
                case OkCancelType.StopDetox:

                    // store message
                    caption = "Stop Detox";
                    message = "Stopping the current detox will prevent you from finishing it, are you sure?";
                    break;

                case OkCancelType.DetoxMode:

                        // store message
                        caption = "Detox Mode";
                        message = "Switching to Detox Mode now will end the current scan, are you sure?";

                    break;

                case OkCancelType.ScanMode:

                        // store message
                        caption = "Scan Mode";
                        message = "Switching to Scan Mode will end the current detox, are you sure?";
                    break;

                case OkCancelType.InternetExplorerClose:

                    // store properties
                    caption = "Internet Explorer";
                    message = "Internet Explorer needs to be closed to detox it. Do you want PridaRex to close Internet Explorer?";
                    break;

                case OkCancelType.MozillaFirefoxClose:

                    // store properties
                    caption = "Mozilla Firefox";
                    message = "Mozilla Firefox needs to be closed to detox it. Do you want PridaRex to close Mozilla Firefox?";
                    break;

                case OkCancelType.SafariClose:

                    // store properties
                    caption = "Safari";
                    message = "Safari needs to be closed to detox it. Do you want PridaRex to close Safari?";
                    break;

                case OkCancelType.OperaClose:

                    // store properties
                    caption = "Opera";
                    message = "Opera needs to be closed to detox it. Do you want PridaRex to close Opera?";
                    break;

                case OkCancelType.GoogleChromeClose:

                    // store properties
                    caption = "Google Chrome";
                    message = "Google Chrome needs to be closed to detox it. Do you want PridaRex to close Google Chrome?";
                    break;

                case OkCancelType.ClosePridaRex:

                    // store properties
                    caption = "Exit";
                    message = "Are you sure you want to exit?";
                    break;

                case OkCancelType.NewVersion:

                    // store properties
                    caption = "New version available";
                    // additionalMessage1 sits between two spaces; when it is empty the text shows
                    // a double space before the dash.
                    message = "There is a new version available " + additionalMessage1 + " - would you like to download now?";
                    break;
            }

            // if the user pressed okay
            return (WPFMessageBox.Show(message, caption, MessageBoxButton.OKCancel, MessageBoxImage.Question, MessageBoxResult.Cancel) == MessageBoxResult.OK);
        }
    }
}
