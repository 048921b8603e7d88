using System;
using System.Configuration;
using System.IO;

using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.ServiceModel.Description;
using System.ServiceModel.Security;

using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using ALRITRA.Frameworks.Core.Configuration;
using ALRITRA.Frameworks.Core.Logging;

namespace ALRITRA.Frameworks.Core.Wcf
{
	// **************************************************** //

	/// <summary>
	/// Classed derived from ChannelFactory&lt;T&gt; that reads its configuration
	/// data from a configuration file specified in an optional parameter.
	/// </summary>
	public class ConfigChannelFactory<T> : ChannelFactory<T>, IDisposable
	{
		#region State Data and Accessors

		/// <summary>
		/// Configuration object used to find configuration sections.
		/// </summary>
		private System.Configuration.Configuration mConfiguration;
		/// <summary>
		/// Configuration name within the Client section.
		/// </summary>
		private string mConfigurationName;

		#endregion
		#region Constructors (client config name)

		/// <summary>
		/// Initializes a new instance of the ConfigChannelFactory&lt;T&gt; class,
		/// using the default client configuration.
		/// </summary>
		public ConfigChannelFactory(Config config)
			: base( typeof( T ) )
		{
			if ( config == null )
				throw new ArgumentNullException( "config" );
			mConfiguration = config.GetConfigurationForWcfClient();
			InitializeEndpoint((string)null, null);
		}
		/// <summary>
		/// Initializes a new instance of the ConfigChannelFactory&lt;T&gt; class,
		/// using the given binding and the default client configuration.
		/// </summary>
		public ConfigChannelFactory(Binding binding, Config config)
			: this( binding, (EndpointAddress)null, config )
		{
		}
		/// <summary>
		/// Initializes a new instance of the ConfigChannelFactory&lt;T&gt; class,
		/// using the given binding and URI of the default client configuration.
		/// </summary>
		public ConfigChannelFactory(Binding binding, string uri, Config config)
			: this( binding, new EndpointAddress( uri ), config )
		{
		}
		/// <summary>
		/// Initializes a new instance of the ConfigChannelFactory&lt;T&gt; class,
		/// using the given binding and address the default client configuration.
		/// </summary>
		public ConfigChannelFactory(Binding binding, EndpointAddress address, Config config)
			: base( typeof( T ) )
		{
			if ( config == null )
				throw new ArgumentNullException( "config" );
			mConfiguration = config.GetConfigurationForWcfClient();
			InitializeEndpoint( binding, address );
		}
		/// <summary>
		/// Initializes a new instance of the ConfigChannelFactory&lt;T&gt; class,
		/// using the given endpoint and the default client configuration.
		/// </summary>
		public ConfigChannelFactory(ServiceEndpoint endpoint, Config config)
			: base( typeof( T ) )
		{
			if ( config == null )
				throw new ArgumentNullException( "config" );
			mConfiguration = config.GetConfigurationForWcfClient();
			InitializeEndpoint( endpoint );
		}
		/// <summary>
		/// Initializes a new instance of the ConfigChannelFactory&lt;T&gt; class,
		/// using the given name from the default client configuration.
		/// </summary>
		public ConfigChannelFactory(string configurationName, Config config)
			: this( configurationName, null, config )
		{
		}
		/// <summary>
		/// Initializes a new instance of the ConfigChannelFactory&lt;T&gt; class,
		/// using the given name and binding from the default client configuration.
		/// </summary>
		public ConfigChannelFactory(string configurationName, EndpointAddress address, Config config)
			: base( typeof( T ) )
		{
			if ( config == null )
				throw new ArgumentNullException( "config" );
			this.mConfiguration = config.GetConfigurationForWcfClient();
			this.mConfigurationName = configurationName;
			InitializeEndpoint( configurationName, address );
		}
		#endregion
		#region ChannelFactory methods

		protected override ServiceEndpoint CreateDescription()
		{
			// The base calls this during InitializeEndpoint, so the configuration fields must be
			// set before any InitializeEndpoint call in the constructors.
			ServiceEndpoint endpoint = base.CreateDescription();

			// Configure the endpoint
			if (!String.IsNullOrEmpty(mConfigurationName))
				endpoint.Name = mConfigurationName;
			ServiceModelSectionGroup group = ServiceModelSectionGroup.GetSectionGroup( mConfiguration );
			ChannelEndpointElement element = null;
			foreach (ChannelEndpointElement e in group.Client.Endpoints)
			{
				// The first entry matching the contract, and the name when one is set, wins; with
				// no name set, the first endpoint for the contract is used.
				if (String.Equals(e.Contract, endpoint.Contract.ConfigurationName) &&
					(String.IsNullOrEmpty(mConfigurationName) || String.Equals(mConfigurationName, e.Name)))
				{
					element = e;
					break;
				}
			}
			if (element != null)
			{
				// A binding or address passed to a constructor takes precedence over config.
				if (endpoint.Binding == null)
				{
					// Create or fetch a binding with settings taken from .NET config
					endpoint.Binding = CreateBinding(element.Binding, element.BindingConfiguration, group);
				}
				if (endpoint.Address == null)
				{
					// Create endpoint address
					endpoint.Address = new EndpointAddress(element.Address, GetIdentity(element.Identity), element.Headers.Headers);
				}

				// Just add the configured behavior
				if ((endpoint.Behaviors.Count == 0) && !String.IsNullOrEmpty(element.BehaviorConfiguration))
					AddBehaviors(element.BehaviorConfiguration, endpoint, group);

				// fixup contract
				endpoint.Name = element.Contract;
			}

			// Log
			Log.Info("Created ServiceEndpoint description from '{0}' (name='{1}', address:'{2}').", mConfiguration.FilePath, endpoint.Name, endpoint.Address);

			return endpoint;
		}
		/// <summary>
		/// Creates a binding from config.
		/// </summary>
		/// <returns>The new binding</returns>
		private Binding CreateBinding(string bindingName, string bindingConfiguration, ServiceModelSectionGroup group)
		{
			Binding binding;
			BindingCollectionElement element = group.Bindings[bindingName];
			// When the endpoint names a binding configuration, that configuration must exist,
			// otherwise loading throws.
			if ( !string.IsNullOrEmpty( bindingConfiguration ) )
			{
				// Search through configured bindings list: find the one the endpoint names
				IBindingConfigurationElement configuredBinding = null;
				foreach ( IBindingConfigurationElement bindingConfigElement in element.ConfiguredBindings )
				{
					if ( string.Equals( bindingConfigElement.Name, bindingConfiguration ) )
					{
						configuredBinding = bindingConfigElement;
						break;
					}
				}
				if ( configuredBinding == null )
					throw new ConfigurationErrorsException(String.Format("Configuration '{0}' is not found", bindingConfiguration));
				binding = this.CreateCustomBinding(configuredBinding);
				// The binding is built plain by type first and then filled with the configured
				// settings.
				configuredBinding.ApplyConfiguration(binding);
			}
			else
			{
				// standard binding name
				binding = this.CreateStandardBinding(bindingName);
			}
			return binding;
		}

		/// <summary>
		/// Creates a custom binding from config
		/// </summary>
		/// <returns>The new, unconfigured binding</returns>
		private Binding CreateCustomBinding(IBindingConfigurationElement configElement)
		{
			// Derived configurations are tested before their base ones, so each gets its own binding.
			if ( configElement is WS2007HttpBindingElement )
				return new WS2007HttpBinding();
			if ( configElement is WS2007FederationHttpBindingElement )
				return new WS2007FederationHttpBinding();
			if ( configElement is CustomBindingElement )
				return new CustomBinding();
			if ( configElement is BasicHttpBindingElement )
				return new BasicHttpBinding();
			if ( configElement is NetMsmqBindingElement )
				return new NetMsmqBinding();
			if ( configElement is NetNamedPipeBindingElement )
				return new NetNamedPipeBinding();
			if ( configElement is NetPeerTcpBindingElement )
				return new NetPeerTcpBinding();
			if ( configElement is NetTcpBindingElement )
				return new NetTcpBinding();
			if ( configElement is WSDualHttpBindingElement )
				return new WSDualHttpBinding();
			if ( configElement is WSHttpBindingElement )
				return new WSHttpBinding();
			if ( configElement is WSFederationHttpBindingElement )
				return new WSFederationHttpBinding();
			// Only the binding types listed above are recognised; any other configured type
			// throws.
			throw new ConfigurationErrorsException(String.Format("Binding configuration element '{0}' not found", configElement.Name));
		}

		/// <summary>
		/// Maps uppercase binding types to Type instances.
		/// </summary>
		private static Dictionary<string, Type> sStandardBindingTypesByNameUpper = new Dictionary<string, Type>();
		/// <summary>
		/// Gets the standard binding type for a given name.
		/// </summary>
		/// <param name="bindingName">Binding name, case insensitive.</param>
		/// <returns>Type of the binding or null if not found.</returns>
		private static Type GetStandardBindingType(string bindingName)
		{
			// Build set of standard binding class names
			lock (ConfigChannelFactory<T>.sStandardBindingTypesByNameUpper)
			{
				// The type map is filled once, under the lock, on first use; keys are upper case
				// so lookups ignore case.
				if (ConfigChannelFactory<T>.sStandardBindingTypesByNameUpper.Count == 0)
				{
					foreach (Type t in typeof(Binding).Assembly.GetTypes())
					{
						if (t.IsClass && t.IsSubclassOf(typeof(Binding)))
							ConfigChannelFactory<T>.sStandardBindingTypesByNameUpper.Add(t.Name.ToUpperInvariant(), t);
					}
				}
				Type type;
				ConfigChannelFactory<T>.sStandardBindingTypesByNameUpper.TryGetValue(bindingName.ToUpperInvariant(), out type);
				return type;
			}
		}

		/// <summary>
		/// Creates a standard binding from config
		/// </summary>
		private Binding CreateStandardBinding(string bindingName)
		{
			// Find class
			Type type = GetStandardBindingType(bindingName);
			if (type == null)
			{
				throw new ConfigurationErrorsException(String.Format(
					"Standard binding '{0}' not found in assembly '{1}'",
					bindingName, Path.GetFileName(new Uri(typeof(Binding).Assembly.CodeBase).LocalPath)));
			}

			// Found it, create instance
			return (Binding)Activator.CreateInstance(type);
		}

		/// <summary>
		/// Adds behaviors from the configuration to the endpoint.
		/// </summary>
		private void AddBehaviors(string behaviorConfiguration, ServiceEndpoint endpoint, ServiceModelSectionGroup group)
		{
			EndpointBehaviorElement behaviors = group.Behaviors.EndpointBehaviors[behaviorConfiguration];
			foreach ( BehaviorExtensionElement behavior in behaviors )
			{
				// CreateBehavior is protected on BehaviorExtensionElement, hence the non-public
				// reflection call.
				var obj = behavior.GetType().InvokeMember( "CreateBehavior", BindingFlags.InvokeMethod | BindingFlags.Instance | BindingFlags.NonPublic, null, behavior, null );
				if ( obj != null )
					endpoint.Behaviors.Add( (IEndpointBehavior)obj );
			}
		}

		/// <summary>
		/// Create an endpoint identity from the config.
		/// </summary>
		/// <param name="element">The identity element.</param>
		private EndpointIdentity GetIdentity(IdentityElement element)
		{
			PropertyInformationCollection props = element.ElementInformation.Properties;
			// Checks run in a fixed order and the first property set explicitly in config wins; no
			// identity gives null.
			if ( props[ "userPrincipalName" ].ValueOrigin != PropertyValueOrigin.Default )
				return EndpointIdentity.CreateUpnIdentity( element.UserPrincipalName.Value );
			if ( props[ "servicePrincipalName" ].ValueOrigin != PropertyValueOrigin.Default )
				return EndpointIdentity.CreateSpnIdentity( element.ServicePrincipalName.Value );
			if ( props[ "dns" ].ValueOrigin != PropertyValueOrigin.Default )
				return EndpointIdentity.CreateDnsIdentity( element.Dns.Value );
			if ( props[ "rsa" ].ValueOrigin != PropertyValueOrigin.Default )
				return EndpointIdentity.CreateRsaIdentity( element.Rsa.Value );
			if ( props[ "certificate" ].ValueOrigin != PropertyValueOrigin.Default )
			{
				var certificates = new X509Certificate2Collection();
				certificates.Import( Convert.FromBase64String( element.Certificate.EncodedValue ) );
				if ( certificates.Count == 0 )
					throw new InvalidOperationException( "Failed to load certificates" );
				// The first certificate is the primary identity and the rest are passed along as
				// supporting certificates.
				X509Certificate2 primary = certificates[ 0 ];
				certificates.RemoveAt( 0 );
				return EndpointIdentity.CreateX509CertificateIdentity( primary, certificates );
			}
			return null;
		}
		/// <summary>
		/// Left empty so the base does not apply config from the application's default file;
		/// everything comes from CreateDescription.
		/// </summary>
		protected override void ApplyConfiguration(string configurationName)
		{
			// base creates behaviors from objects set into the Endpoint object.
			// Here, they are set within CreateDescription
		}
		#endregion

		#region Destructor / Safe Release

		/// <summary>
		/// A faulted factory is aborted because Close would throw; a failing Close also falls back
		/// to Abort, and no exception ever leaves Dispose.
		/// </summary>
		public void Dispose()
		{
			try
			{
				if ( State == CommunicationState.Faulted )
				{
					Abort();
					Log.Warn( "Factory aborted." );
				}
				else if (State != CommunicationState.Closed)
				{
					try
					{
						Close();
					}
					catch ( Exception ex )
					{
						Log.Error( "Failed to close factory. Aborting.", ex );
						Abort();
					}
				}
			}
			catch ( Exception ex )
			{
				Log.Error( "Error disposing factory.", ex );
			}
		}

		#endregion
	}
}
