using System;
using System.Linq;
using System.ServiceModel;
using ALRITRA.Frameworks.Core.Logging;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;

namespace ALRITRA.Frameworks.Core.Wcf
{
	/// <summary>
	/// A DisposableProxy is a wrapper around a ChannelFactory which safely
	/// disposes of its channel using a using-statement (Dispose class) pattern.
	/// </summary>
	/// <typeparam name="T">The type of channel</typeparam>
	public class DisposableProxy<T> : IDisposable
	{
		/// <summary>
		/// The channel held by the proxy.
		/// </summary>
		private T mChannel;
		/// <summary>
		/// Gets the channel from the proxy.
		/// </summary>
		public T Channel
		{
			get { return mChannel; }
		}

		/// <summary>
		/// Constructs a proxy wrapper around an existing channel.
		/// </summary>
		/// <param name="channel">A channel</param>
		public DisposableProxy( T channel )
		{
			// The check is made up front so that Dispose can always cast the channel.
			if ( !( channel is ICommunicationObject ) )
				throw new ArgumentException( "Not an ICommunicationObject", "channel" );
			mChannel = channel;
		}
		/// <summary>
		/// Safely shuts down the channel.
		/// </summary>
		public void Dispose()
		{
			try
			{
				ICommunicationObject obj = (ICommunicationObject)mChannel;
				// Faulted channels are aborted because Close throws on them; errors are logged,
				// never rethrown, so a using block keeps its original exception.
				if ( obj.State == CommunicationState.Faulted )
				{
					obj.Abort();
					Log.Warn( "Channel aborted." );
				}
				else if ( obj.State != CommunicationState.Closed )
				{
					// Open -> Close
					try
					{
						obj.Close();
					}
					catch ( Exception ex )
					{
						Log.Error( "Failed to close channel. Aborting.", ex );
						obj.Abort();
					}
				}
			}
			catch ( Exception ex )
			{
				Log.Error( "Error disposing proxy.", ex );
			}
		}
	}
}
