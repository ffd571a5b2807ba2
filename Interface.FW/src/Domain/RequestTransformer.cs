/*
 * Builds a Request from an INI document that has already been validated. Section and key names are
 * found by scanning the names actually present without regard to case, then reading with the
 * spelling found. A missing key reads as an empty string, and a missing or empty amount reads as
 * 0. Purchase reads the purchase and cashout amounts, and any other type is treated as a refund.
 */
using Nini.Config;
using Nini.Ini;
using Mivolin.Integ.Domain;

namespace Interface.FW.Domain
{
    public class RequestTransformer : IRequestTransformer
    {
        public Request TransformIniRequest(IniDocument iniDocument)
        {
            var iniConfigSource = new IniConfigSource(iniDocument);
            var request = new Request();
            IConfig requestConfig = GetConfigSection(iniConfigSource.Configs, IniKeys.REQUEST_SECTION_NAME);
            request.RequestType = GetRequestType(GetStringValue(requestConfig, IniKeys.REQUEST_TYPE));
            if (request.RequestType == RequestType.Purchase)
            {
                request.PurchaseAmount = GetIntValue(requestConfig, IniKeys.AMOUNT_PURCHASE, 0);
                request.CashoutAmount = GetIntValue(requestConfig, IniKeys.AMOUNT_CASHOUT, 0);
            }
            else
                request.RefundAmount = GetIntValue(requestConfig, IniKeys.AMOUNT_REFUND, 0);
            request.MerchantID = GetStringValue(requestConfig, IniKeys.MERCHANT_ID);
            request.TerminalID = GetStringValue(requestConfig, IniKeys.TERMINAL_ID);
            
            // Pos Information
            string posVendor = GetStringValue(requestConfig, IniKeys.POS_PRODUCT_VENDOR).Trim();
            string posProductName = GetStringValue(requestConfig, IniKeys.POS_PRODUCT_NAME).Trim();
            string posProductVersion = GetStringValue(requestConfig, IniKeys.POS_PRODUCT_VERSION).Trim();
            
            // POS information is attached only when vendor, name and version are all non-blank
            // after trimming. Example: a version of only spaces gives no POSInformation at all.
            // The site reference is passed untrimmed and may be empty.
            if (posVendor != "" && posProductName != "" && posProductVersion != "")
            {
                request.POSInformation = new POSInformation(posVendor
                                                  , posProductName
                                                  , posProductVersion
                                                  , GetStringValue(requestConfig, IniKeys.POS_SITE_REFERENCE)
                                                  );
            }
            
            return request;
        }

        private string GetStringValue(IConfig config, string key)
        {
            var value = string.Empty;
            string caseSensitiveKey = GetCaseSensitiveKey(config, key);
            if (!string.IsNullOrEmpty(caseSensitiveKey))
                value = config.GetString(caseSensitiveKey);
            return value;
        }

        private int GetIntValue(IConfig config, string key, int defaultValue)
        {
            int value = defaultValue;
            string caseSensitiveKey = GetCaseSensitiveKey(config, key);
            // Reads the int only when the key exists and its text is non-empty, so
            // "AmountCashout=" gives the default 0.
            if (caseSensitiveKey != null)
                if (!string.IsNullOrEmpty(GetStringValue(config, key)))
                    value = config.GetInt(caseSensitiveKey, defaultValue);
            return value;
        }

        private string GetCaseSensitiveKey(IConfig config, string key)
        {
            string[] keys = config.GetKeys();
            for (int i = 0; i < keys.Length; i++)
            {
                // Lowercasing both sides lets AMOUNTPURCHASE match AmountPurchase. The first match
                // in file order wins.
                if (keys[i].ToLower() == key.ToLower())
                    return keys[i];
            }
            return null;
        }

        private IConfig GetConfigSection(ConfigCollection configs, string configName)
        {
            for (int i = 0; i < configs.Count; i++)
            {
                if (configs[i].Name.ToLower() == configName.ToLower())
                    return configs[i];
            }
            return null;
        }

        private RequestType GetRequestType(string requestType)
        {
            // Any value other than purchase, in any case, maps to Refund. The validator has
            // already rejected other values.
            return requestType.ToLower() == Request.PURCHASE.ToLower() ? RequestType.Purchase : RequestType.Refund;
        }
    }
}
