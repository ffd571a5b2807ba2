/*
 * Reads a request file in order: open it as an INI document, validate it, then transform it into a
 * Request. Validation must run first, because the transformer does not check that the [Request]
 * section exists.
 */
using System;
using Nini.Ini;

namespace Interface.FW.Domain
{
    public class RequestFileParser : IRequestFileParser
    {
        private readonly IRequestTransformer _requestTransformer;
        private readonly IRequestValidator _requestValidator;

        public RequestFileParser(IRequestValidator requestValidator, IRequestTransformer requestTransformer)
        {
            _requestValidator = requestValidator;
            _requestTransformer = requestTransformer;
        }

        public Request ParseRequest(string filePath)
        {
            IniDocument iniDocument = OpenIniDocument(filePath);
            _requestValidator.ValidateDocument(iniDocument);
            return _requestTransformer.TransformIniRequest(iniDocument);
        }

        private IniDocument OpenIniDocument(string filePath)
        {
            IniDocument iniDocument;
            try
            {
                iniDocument = new IniDocument(filePath);
            }
            catch (Exception)
            {
                // Any open or parse failure becomes a Standard RequestException. The presenter
                // then writes an error event and renames the file to complete.
                throw new RequestException("Request file could not be opened. Or was malformed.");
            }
            return iniDocument;
        }
    }
}
