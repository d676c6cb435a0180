/*
 * Connects the add-in to the presenter access calls of the ShareFaithClient API: a hello-world
 * check, activation, an upgrade check and a user info lookup. The constructor builds one access
 * token from the class constants and one ApiClient, and every call reuses both and asks for an
 * "xml" response. A successful call returns the response data as a string, with the activation and
 * upgrade answers stripped of their wrapper tags. A reported service error goes to
 * ShowSharefaithAPIError, which picks a message box from the error advice, and the call then
 * returns "false"; a thrown exception also ends in "false", with a message box only in debug mode.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ShareFaithClient;
using ShareFaithClient.Model;

namespace GarvoVik
{
    public class SFActivationConnnector
    {
        //Sharefaith Api Call Urls, API Keys and API Tokens
        public const string API_URL_SHAREFAITH = "https://www.sharefaith.com";
        public const string CONSUMER_KEY_SHAREFAITH = "YOUR_CONSUMER_KEY";
        public const string CONSUMBER_SECRET_SHAREFAITH = "YOUR_CONSUMER_SECRET";
        public const string AccessToken_Sharefaith = "YOUR_ACCESS_TOKEN";
        public const string AccessTokenSecret_Sharefaith = "YOUR_ACCESS_TOKEN_SECRET";

        /// <summary>
        /// Public and settable, so a caller may swap in another client after construction; the
        /// methods use whatever instance is current.
        /// </summary>
        public ShareFaithClient.ApiClient SharefaithApiClient { get; set; }
        /// <summary>
        /// The constructor fills in the token value and secret, and the same instance is passed
        /// with every request, so all calls made by one connector authenticate the same way.
        /// </summary>
        ShareFaithClient.Model.AccessToken AccessTokenT = new ShareFaithClient.Model.AccessToken();

        /// <summary>
        /// Sets up the token before any call can use it; the ApiClient is given the base URL, an
        /// empty second argument, and the consumer key and secret.
        /// </summary>
        public SFActivationConnnector()
        {

            //Build Sharefaith Access Token
            AccessTokenT.TokenValue = AccessToken_Sharefaith;
            AccessTokenT.TokenSecret = AccessTokenSecret_Sharefaith;

            //Setup Sharefaith API Client
            SharefaithApiClient = new ShareFaithClient.ApiClient(API_URL_SHAREFAITH, "", CONSUMER_KEY_SHAREFAITH, CONSUMBER_SECRET_SHAREFAITH);
        }

        /// <summary>
        /// Returns the response data on success; on a reported error or an exception it falls
        /// through to the final return of "false", so callers compare the returned string rather
        /// than catch anything.
        /// </summary>
        public String HelloWordTest()
        {
            //Try Hello World API Call
            try
            {
                ShareFaithClient.ApiResponse<string> PresenterActivationHelloWordJSON = SharefaithApiClient.HelloWorld(AccessTokenT, "xml");

                if (PresenterActivationHelloWordJSON.ErrorType == ErrorTypes.None)
                {
                    return PresenterActivationHelloWordJSON.Data.ToString();
                }
                else
                {
                    ShowSharefaithAPIError(PresenterActivationHelloWordJSON.ErrorType.ToString(), PresenterActivationHelloWordJSON.ErrorAdvice, PresenterActivationHelloWordJSON.RawResponse);
                };
            }
            //Error Catches
            catch (Exception ex)
            {
                // Outside debug mode the exception is swallowed without any message, and the
                // caller only sees "false".
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("SF Api HelloWorld Error" + "\n\nMessage\n\n" + "Message: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
            }

            // Shared failure result for both the error-report path and the exception path.
            return ("false");
        }

        /// <summary>
        /// Parameters are sent as one string of key:value pairs split by tildes; machine and os
        /// have their tildes removed so they cannot add fields. For example, machine "PC~2", os
        /// "Win10" and version "1.5" give "machine:PC2~os:Win10~version:1.5". Returns "not found"
        /// when the service reports AssetNotFound, the stripped canActivate value on success, and
        /// "false" for every other error or exception.
        /// </summary>
        public String Activate(String email, String machine, String os, String version)
        {
            //Try Presenter Activation API Call
            try
            {

                // Convert Params to POST friendly string
                String paramData = "machine:" + replaceBadChar(machine) + "~os:" + replaceBadChar(os) + "~version:" + version;

                //Try Presenter Activation Call
                ShareFaithClient.ApiResponse<string> PresenterActivationResponseJSON = SharefaithApiClient.GetPresenterAccess(AccessTokenT, email,"activation", paramData, "xml");

					// AssetNotFound is checked before the success test and returns without calling
					// ShowSharefaithAPIError, so this case shows no message box and gives callers
					// a result distinct from "false".
					if (PresenterActivationResponseJSON.ErrorType == ErrorTypes.AssetNotFound)
					{
	                   return "not found";
					}
					else if (PresenterActivationResponseJSON.ErrorType == ErrorTypes.None)
                    {
                         // Removes the exact opening and closing wrapper tags, so
                         // "<presenter_service><canActivate>true</canActivate></presenter_service>"
                         // becomes "true"; tags written with other spacing or attributes are left
                         // in the returned text.
                         return PresenterActivationResponseJSON.Data.ToString().Replace("<presenter_service><canActivate>","").Replace("</canActivate></presenter_service>","");
                    }
                    else
                    {
                        // After the message box, control leaves the try block and reaches the
                        // "false" return at the end.
                        ShowSharefaithAPIError(PresenterActivationResponseJSON.ErrorType.ToString(), PresenterActivationResponseJSON.ErrorAdvice, PresenterActivationResponseJSON.RawResponse);
                    };


            }
            //Error Catches
            catch (Exception ex)
            {
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("SF Api Activation Error" + "\n\nMessage\n\n" + "Message: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
            }

            return ("false");

        }

        /// <summary>
        /// Sends the "upgrade" action with empty parameter data; unlike Activate, an AssetNotFound
        /// result is not handled separately and goes to ShowSharefaithAPIError before "false" is
        /// returned.
        /// </summary>
        public String UpgradeCheck(String email)
        {

            //Try Presenter Upgrade API Call
            try
            {
                ShareFaithClient.ApiResponse<string> PresenterUpgradeResponseJSON = SharefaithApiClient.GetPresenterAccess(AccessTokenT, email, "upgrade", "", "xml");

                    if (PresenterUpgradeResponseJSON.ErrorType == ErrorTypes.None)
                    {
                         // Same tag stripping as in Activate, but for the canUpgrade element,
                         // leaving only its text.
                         return PresenterUpgradeResponseJSON.Data.ToString().Replace("<presenter_service><canUpgrade>","").Replace("</canUpgrade></presenter_service>","");
                    }
                    else
                    {
                       ShowSharefaithAPIError(PresenterUpgradeResponseJSON.ErrorType.ToString(), PresenterUpgradeResponseJSON.ErrorAdvice, PresenterUpgradeResponseJSON.RawResponse);
                    };

            }
            //Error Catches
            catch (Exception ex)
            {
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("SF Api Upgrade Error" + "\n\nMessage\n\n" + "Message: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
            }

            return ("false");

        }

        /// <summary>
        /// Sends the "info" action and returns the full XML response text unchanged, with no tags
        /// removed; errors follow the same show-message-then-"false" path.
        /// </summary>
        public String GetUserInfo(String email)
        {
            //Try Presenter User Info API Call
            try
            {
                ShareFaithClient.ApiResponse<string> PresenterUpgradeResponseJSON = SharefaithApiClient.GetPresenterAccess(AccessTokenT, email, "info", "", "xml");

                if (PresenterUpgradeResponseJSON.ErrorType == ErrorTypes.None)
                {
                    return PresenterUpgradeResponseJSON.Data.ToString();
                }
                else
                {
                    ShowSharefaithAPIError(PresenterUpgradeResponseJSON.ErrorType.ToString(), PresenterUpgradeResponseJSON.ErrorAdvice, PresenterUpgradeResponseJSON.RawResponse);
                };

            }
            //Error Catches
            catch (Exception ex)
            {
                if (Globals.ThisAddIn.IsDebugMode)
                {
                    MessageBox.Show("SF Api User Info Error" + "\n\nMessage\n\n" + "Message: " + ex.Message + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException + "\n\nStack Trace:\n" + ex.StackTrace + "\n\nInner Exception:\n" + ex.InnerException);
                }
            }

            return ("false");
        }


        /**
         * Data Parameter Helpers 
         */

        private String replaceBadChar(String original)
        {
            //remove parse delimiter from parameter string
            return original.Replace("~", "");
        }

        /// <summary>
        /// Chooses the message by ErrorAdvice, not ErrorType, grouping advice codes that need the
        /// same wording. In debug mode every branch shows ErrorType, ErrorAdvice and RawResponse
        /// instead of the user message; only the default branch reads ErrorType, which callers pass
        /// as the ErrorTypes enum name.
        /// </summary>
        private void ShowSharefaithAPIError(String ErrorType, String ErrorAdvice, String RawResponse)
        {
            switch (ErrorAdvice)
            {
                // The only branch whose debug text carries a prefix of its own; its user message
                // points at item availability for the account.
                case "NOT_FOUND":
                    if (Globals.ThisAddIn.IsDebugMode == true)
                    {
                        MessageBox.Show("Item Not Found: ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("That requested item was not found or may not be available to this account.");
                    }
                    break;
                // Three advice codes about the consumer account itself fall through to one message
                // saying the service cannot be reached.
                case "CONSUMER_BEHAVIOR":
                case "CONSUMER_ACCOUNT_NOT_ACTIVE":
                case "CONSUMER_RATE_LIMIT_EXCEEDED":
                    // SF Api Account Problem
                    if (Globals.ThisAddIn.IsDebugMode == true)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("We cannot access Sharefaith.com!\n\nIf this problem persist contact our customer support.");
                    }
                    break;
                // A member-level rate limit gets its own advice to wait and retry, separate from
                // the consumer rate limit above.
                case "MEMBER_RATE_LIMIT_EXCEEDED":
                    // SF Api Account Problem
                    if (Globals.ThisAddIn.IsDebugMode == true)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("Oops! To many requests to Sharefaith.com has been made.  Please wait 30 seconds a try again.\n\nIf this problem persist contact our customer support.");
                    }
                    break;
                // Download refusals are split by account kind: this case covers regular accounts
                // and the next covers free trial accounts, and each points to an account upgrade.
                case "MEMBER_DOWNLOAD_NOT_APPROVED":
                    //SF denied user download
                    if (Globals.ThisAddIn.IsDebugMode == true)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("The maximum number of downloads for today on this account been reached.\n\nPlease visit Sharefaith.com and upgrade your account to increase your max daily downloads limit\n\nIf you feel this is an error, please contact our customer support.");
                    }
                    break;
                case "MEMBER_FT_DOWNLOAD_NOT_APPROVED":
                    //SF denied user download
                    if (Globals.ThisAddIn.IsDebugMode == true)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("The maximum number of downloads for today on this free trial account been reached or you may have reached your free trial download limit.\n\nPlease visit Sharefaith.com and upgrade your account to increase your max daily downloads limit\n\nIf you feel this is an error, please contact our customer support.");
                    }
                    break;
                // These five codes share one permission message in normal mode.
                case "MEMBER_MINE_DENIED":
                case "CONSUMER_SEARCH_DENIED":
                case "UNAPPROVED_PREVIEW_CALL":
                case "CONSUMER_ACTION_FAVORITES_DENIED":
                case "CONSUMER_ASSET_NOT_APPROVED":
                    //No normally visible to client and hence an unknown error no advice given
                    if (Globals.ThisAddIn.IsDebugMode == true)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("Oops!\n\nThis program  does not have permission to access this item.\n\nIf you feel this is an error, please contact our customer support.");
                    }
                    break;
                case "ASSET_NOT_APPROVED_HIDDEN":
                    //Hidden Asset
                    if (Globals.ThisAddIn.IsDebugMode == true)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("Oops!\n\nThat item has not yet been fully approved by Sharefaith or may no longer be available.\n\nIf you feel this is an error, please contact our customer support.");
                    }
                    break;
                // Service-side failure codes for the individual API operations, plus packaging and
                // missing-parameter errors, all get the same maintenance message.
                case "SERVICE_ASSET_SEARCH":
                case "SERVICE_HELLO_WORLD":
                case "SERVICE_ASSET_INFO":
                case "SERVICE_FAVORITES":
                case "SERVICE_MEMBER_MINE":
                case "SERVICE_WHATS_NEW":
                case "SERVICE_VARIANT_DOWNLOAD":
                case "SERVICE_CATEGORY":
                case "SERVICE_MEMBER_INFO":
                case "PACKAGING_ERROR":
                case "SERVICE_MISSING_PARAMETER":
                    // SF Api Server Problem
                    if (Globals.ThisAddIn.IsDebugMode == true)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("A general error occurred with the Sharefaith servers.\n\nSharefaith may be doing routine maintenance, please try again or wait a bit.\n\nIf this problem persist contact our customer support.");
                    }
                    break;
                // Credential and authorization refusals map to one message asking the user to
                // check their login details.
                case "INVALID_XAUTH_CREDENTIALS":
                case "INVALID_MEMBER_CREDENTIALS":
                case "INVALID_MEMBER_ACCOUNT":
                case "REQUEST_TOKEN_DENIED_BY_USER":
                    // Sharefaith account authentication error
                    if (Globals.ThisAddIn.IsDebugMode == true)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        MessageBox.Show("We could not authenticate your Sharefaith.com account.\n\nPlease ensure your Login information is correct and try again.\n\nIf this problem persist contact our customer support.");
                    }
                    break;
                // Reached by any advice code not listed above, including a null ErrorAdvice, since
                // a switch on a null string matches no case label.
                default:
                    if (Globals.ThisAddIn.IsDebugMode == true)
                    {
                        MessageBox.Show("ErrorType: \n" + ErrorType + "\n\nErrorAdvice: \n" + ErrorAdvice + "\n\nRawResponse: " + RawResponse);
                    }
                    else
                    {
                        // These comparisons match the text of ErrorType, so they depend on the
                        // ErrorTypes member names that the callers convert with ToString; any
                        // other type gets the general message.
                        if (ErrorType == "TokenRejected")
                        {
                            //Likley to happen in error -- when login on multiple computers
                            MessageBox.Show("We could not authenticate your account.\n\nThis could be because you are currently logged in on another machine.\n\nPlease log out and try logging back in.");
                        }
                        else if (ErrorType == "TimestampRefused")
                        {
                            //Likley to happen in error -- computer/server time out of sync
                            MessageBox.Show("We could not connect to our authentication server.\n\nPlease ensure that your computers Date and Time are accurate.\n\nIncorrect computer time zones, date and times can result in authentication errors with our server.");
                        }
                        else
                        {
                            MessageBox.Show("General Error:  If this keeps happening contact Customer Support.");
                        }
                    }
                    break;
            }
        }
    }

}
