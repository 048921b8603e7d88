/*
 * An exception that carries a Response and builds its Message from the caller's text plus the
 * response's string form.
 */
using System;

namespace ALRITRA.Frameworks.Core.Domain
{
	public class ResponseException : Exception
	{
		private Response mResponse;
        private string mMessage;

        public Response Response
        {
            get { return mResponse; }
        }

		public override string Message
		{
			get { return mMessage; }
		}

		public ResponseException(string message, Response response) : base(message)
		{
			if (response == null)
			{
				throw new ArgumentNullException("response");
			}

			mResponse = response;

			// With a null or empty message the text becomes "Invalid Response.\nResponse:"
			// followed by the response's ToString output. Otherwise the caller's message forms the
			// first line.
			string prefix = (!string.IsNullOrEmpty(message)) ? string.Format("{0}\n", message) : "Invalid Response.\n";
			mMessage = string.Format("{0}Response:{1}", prefix, mResponse);
		}
	}
}
