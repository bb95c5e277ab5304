using System;

namespace valmebex.mitavik.sdp
{
    // Summary:
    //     Represents the Media Stream Identifier Semantic attribute.
    public class MediaStreamIdSemanticAttribute : Attribute
    {
        /// <summary>Initializes a new attribute with the msid-list "*".</summary>
        public MediaStreamIdSemanticAttribute(valmebex.mitavik.sdp.MediaStreamIdSemanticToken semanticToken)
            : this(semanticToken, "*")
        {
        }

        /// <summary>Initializes a new attribute with a semantic token and an msid-list.</summary>
        public MediaStreamIdSemanticAttribute(valmebex.mitavik.sdp.MediaStreamIdSemanticToken semanticToken, string msidList)
        {
            setAttributeType(AttributeType.MediaStreamIdSemantic);

            setSemanticToken(semanticToken);
            setMsIdList(msidList);
        }


        /// <summary>Creates an attribute from its attribute value.</summary>
        public static valmebex.mitavik.sdp.MediaStreamIdSemanticAttribute fromAttributeValue(string value)
        {
            // The first part is the semantic token and everything after it is the msid-list.
            var valueParts = StringExtensions.split(value, new char[] { ' ' });

            // no semantic value (technically this is invalid)
            if (valueParts.Length == 0) return new valmebex.mitavik.sdp.MediaStreamIdSemanticAttribute(valmebex.mitavik.sdp.MediaStreamIdSemanticToken.WMS);

            // The token is the leading text of the value, so its length tells where the list
            // starts.
            var semanticTokenString = valueParts[0];
            // Every input maps to WMS, since that is the only token defined.
            var semanticToken = getSemanticTokenFromString(semanticTokenString);

            // no msid-list value
            if (valueParts.Length == 1) return new valmebex.mitavik.sdp.MediaStreamIdSemanticAttribute(semanticToken);

            // Takes the rest of the original string instead of joining the parts, so spaces inside
            // the list stay as they were. For example, "WMS a b" gives the token "WMS" and the
            // list "a b". This assumes one space separator after the token.
            var msidList = value.Substring(semanticTokenString.Length + 1);
            return new valmebex.mitavik.sdp.MediaStreamIdSemanticAttribute(semanticToken, msidList);
        }

        /// <summary>Gets the msid-list.</summary>
        public virtual string getMsIdList()
        {
            return _msIdList;
        }

        /// <summary>Gets the semantic token.</summary>
        private valmebex.mitavik.sdp.MediaStreamIdSemanticToken getSemanticToken()
        {
            return _semanticToken;
        }

        private string _msIdList;

        /// <summary>Sets the semantic token.</summary>
        private void setSemanticToken(valmebex.mitavik.sdp.MediaStreamIdSemanticToken value)
        {
            _semanticToken = value;
        }

        /// <summary>Sets the msid-list.</summary>
        public virtual void setMsIdList(string value)
        {
            _msIdList = value;
        }

        /// <summary>Gets the string form of a semantic token.</summary>
        private static string getSemanticTokenString(valmebex.mitavik.sdp.MediaStreamIdSemanticToken semanticToken)
        {
            // WMS is the only token, so every token is written as "WMS".
            return "WMS";
        }

        /// <summary>Gets the attribute value.</summary>
        protected internal override string getAttributeValue()
        {
            // With a null or empty list the space is dropped and only "WMS" is written. With the
            // default list the value is "WMS *". Parsing "WMS" therefore writes back "WMS *".
            return StringExtensions.isNullOrEmpty(getMsIdList()) ? getSemanticTokenString(getSemanticToken()) : getSemanticTokenString(getSemanticToken()) + " " + getMsIdList();
        }

        private valmebex.mitavik.sdp.MediaStreamIdSemanticToken _semanticToken;

        /// <summary>Gets the semantic token for its string form.</summary>
        private static valmebex.mitavik.sdp.MediaStreamIdSemanticToken getSemanticTokenFromString(string semanticToken)
        {
            return valmebex.mitavik.sdp.MediaStreamIdSemanticToken.WMS;
        }
    }
}
