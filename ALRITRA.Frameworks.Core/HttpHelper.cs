/*
 * Merges parameters into a URI's query string: existing keys are overwritten, new keys appended,
 * and the whole query re-encoded by the parsed collection's ToString.
 */
namespace ALRITRA.Frameworks.Core
{
  using System;
  using System.Collections.Generic;
  using System.Web;

  public static class HttpHelper
  {
    public static Uri AddQueryStringParameters(Uri uri, Dictionary<string, string> queryStringParameters)
    {
      var builder = new UriBuilder(uri);
      var query = HttpUtility.ParseQueryString(builder.Query);
      foreach (var key in queryStringParameters.Keys)
      {
        query[key] = queryStringParameters[key];
      }

      builder.Query = query.ToString();
      return builder.Uri;
    }
  }
}
