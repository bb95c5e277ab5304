/*
 * Thin helpers over java.net for URIs. They form-encode a string, parse or resolve a URI into a
 * Holder and report success with a flag instead of an exception, and read the path, host and query
 * parts.
 */
using java.net;
using java.lang;

namespace valmebex.mitavik
{

	public class UriExtensions : java.lang.Object
	{
		/// <summary>
		/// Uses form encoding under UTF-8, so a space becomes "+" rather than "%20". Any exception
		/// yields null.
		/// </summary>
		public static string escapeDataString(string s) {
            try
            {
                return URLEncoder.encode(s, "UTF-8");
            }
            catch (Exception ex)
            {
                return null;
            }
		}

		/// <summary>
		/// result is set only when parsing succeeds. A string that URI.create rejects returns false
		/// and leaves result untouched.
		/// </summary>
		public static bool tryCreate(string uriString, UriKind uriKind, Holder result) {
			try {
				result.setValue(URI.create(uriString));
			}
            catch (Exception ex) {
				return false;
			}
			return true;
		}

        public static bool tryCreate(URI baseUri, string relativeUri, Holder result) {
            // A null base returns false before result is touched. Otherwise the relative part is
            // resolved against a copy reparsed from the base's string form.
            if (baseUri == null)
            {
                return false;
            }
            try
            {
                result.setValue(URI.create(baseUri.toString()).resolve(relativeUri));
            }
            catch (Exception ex)
            {
                return false;
            }
            return true;
        }

		public static string getAbsolutePath(URI uri) {
            return uri.getPath();
		}

		public static string getDnsSafeHost(URI uri) {
			return uri.getHost();
		}

		public static string getQuery(URI uri) {
			StringBuilder query = new StringBuilder();
			string queryString = uri.getQuery();
			// The leading "?" is added only for a non-empty query: "a=1" becomes "?a=1", and a URI
			// with no query gives an empty string.
			if (queryString != null && queryString.Length > 0) {
				query.append("?");
				query.append(queryString);
			}
			return query.toString();
		}
	}

}
