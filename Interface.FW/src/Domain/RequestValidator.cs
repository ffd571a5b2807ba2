/*
 * Checks a request INI document before it is transformed. It throws a Standard RequestException on
 * the first problem it finds. The checks run in a fixed order: the [Request] section must exist,
 * RequestType must be Purchase or Refund, the amount key for that type must be present, and the
 * amounts must parse as non-negative ints. Later checks look up the section and keys without null
 * checks, so they rely on the earlier ones having passed. All lookups ignore case.
 */
using Nini.Ini;

namespace Interface.FW.Domain
{
    public class RequestValidator : IRequestValidator
    {
        public bool ValidateDocument(IniDocument iniDocument)
        {
            ValidateRequestSectionExists(iniDocument);
            ValidateRequestType(iniDocument);
            ValidateAmountsExist(iniDocument);
            ValidateAmounts(iniDocument);
            // Returns true only on success; any failure is reported by an exception, never by
            // false.
            return true;
        }

        private void ValidateAmountsExist(IniDocument document)
        {
            IniSection requestSection = GetRequestSectionCaseInsensitively(document.Sections);
            var requestType = GetValue(requestSection, IniKeys.REQUEST_TYPE);
            if (requestType.ToLower() == Request.PURCHASE.ToLower())
                CheckKeyExists(requestSection, IniKeys.AMOUNT_PURCHASE);
            else
                CheckKeyExists(requestSection, IniKeys.AMOUNT_REFUND);
        }

        private void CheckKeyExists(IniSection requestSection, string key)
        {
            // A key that is present but empty passes here. ValidateAmounts then rejects it,
            // because it fails to parse.
            if (GetValue(requestSection, key) == null)
                throw new RequestException(string.Format("No {0} key in [Request] section", key));
        }

        private void ValidateAmounts(IniDocument document)
        {
            IniSection requestSection = GetRequestSectionCaseInsensitively(document.Sections);
            var requestType = GetValue(requestSection, IniKeys.REQUEST_TYPE);
            if (requestType.ToLower() == Request.PURCHASE.ToLower())
            {
                ValidateNumber(GetValue(requestSection, IniKeys.AMOUNT_PURCHASE), IniKeys.AMOUNT_PURCHASE);
                // Cashout is optional and is checked only when it is present and non-empty.
                if (!string.IsNullOrEmpty(GetValue(requestSection, IniKeys.AMOUNT_CASHOUT)))
                    ValidateNumber(GetValue(requestSection, IniKeys.AMOUNT_CASHOUT), IniKeys.AMOUNT_CASHOUT);
            }
            else
                ValidateNumber(GetValue(requestSection, IniKeys.AMOUNT_REFUND), IniKeys.AMOUNT_REFUND);
        }

        private IniSection GetRequestSectionCaseInsensitively(IniSectionCollection sections)
        {
            for (int i = 0; i < sections.Count; i++)
            {
                if (sections[i].Name.ToLower() == IniKeys.REQUEST_SECTION_NAME.ToLower())
                    return sections[i];
            }
            return null;
        }

        private void ValidateNumber(string number, string numberName)
        {
            int convertedNumber = ValidateNumberParses(number, numberName);
            ValidateNumberNotNegative(convertedNumber, numberName);
        }

        private void ValidateNumberNotNegative(int number, string numberName)
        {
            // Zero is allowed: -5 fails and 0 passes.
            if (number < 0)
                throw new RequestException(string.Format("Invalid {0} amount", numberName));
        }

        private int ValidateNumberParses(string number, string numberName)
        {
            int convertedNumber;
            try
            {
                // int.Parse accepts surrounding spaces and a leading sign, so " 100 " passes.
                // "1.50", or a value above Int32.MaxValue, throws and is reported as an invalid
                // amount.
                convertedNumber = int.Parse(number);
            }
            catch (System.Exception)
            {
                throw new RequestException(string.Format("Invalid {0} amount", numberName));
            }
            return convertedNumber;
        }

        private void ValidateRequestType(IniDocument document)
        {
            IniSection requestSection = GetRequestSectionCaseInsensitively(document.Sections);
            var requestType = GetValue(requestSection, IniKeys.REQUEST_TYPE);
            // A missing RequestType key gives null and falls through to the same error as an
            // unknown type.
            if (requestType != null)
            {
                if (requestType.ToLower() == Request.PURCHASE.ToLower() || requestType.ToLower() == Request.REFUND.ToLower())
                    return;
            }
            throw new RequestException("RequestType not supported");
        }

        private string GetValue(IniSection section, string key)
        {
            string[] keys = section.GetKeys();
            for (int i = 0; i < keys.Length; i++)
            {
                if (keys[i].ToLower() == key.ToLower())
                    return section.GetValue(keys[i]);
            }
            return null;
        }

        private void ValidateRequestSectionExists(IniDocument iniDocument)
        {
            if (GetRequestSectionCaseInsensitively(iniDocument.Sections) == null)
                throw new RequestException("no [Request] scetion in request file");
        }
    }
}
