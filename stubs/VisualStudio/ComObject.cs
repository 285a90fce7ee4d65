// Stand-in for the Visual Studio IDE: the host that loads the add-in can't run here, so this
// program plays the IDE's part for the add-in, and nothing more.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;

namespace VisualStudio
{
	/// <summary>
	/// A plain class that stands for some of the IDE's COM interfaces. The add-in sees it only
	/// through Proxy, which hands each call to the member of the same name here.
	/// </summary>
	public abstract class ComObject
	{
		private readonly Type[]		interfaces;
		private object				proxy;

		protected ComObject( params Type[] interfaces )
		{
			this.interfaces = interfaces;
		}

		public object Proxy
		{
			get
			{
				if ( proxy == null )
				{
					proxy = new ComProxy( this, interfaces ).GetTransparentProxy();
				}

				return proxy;
			}
		}
	}

	/// <summary>
	/// Hands each call to the method of the same name on the target (get_X and set_X for a
	/// property X), and answers a cast only for the interfaces the target stands for. Proxies
	/// passed in reach the target as the plain objects behind them; stand-ins returned go out as
	/// their proxies.
	/// </summary>
	internal class ComProxy : RealProxy, IRemotingTypeInfo
	{
		private readonly ComObject	target;
		private readonly Type[]		interfaces;

		public ComProxy( ComObject target, Type[] interfaces )
			: base( typeof( MarshalByRefObject ) )
		{
			this.target = target;
			this.interfaces = interfaces;
		}

		public string TypeName
		{
			get { return target.GetType().FullName; }
			set { }
		}

		public bool CanCastTo( Type fromType, object o )
		{
			return interfaces.Any( i => fromType.IsAssignableFrom( i ) );
		}

		public override IMessage Invoke( IMessage message )
		{
			IMethodCallMessage	call = ( IMethodCallMessage )message;
			object[]			args = call.Args.Select( Unwrap ).ToArray();
			MethodInfo			method = target.GetType().GetMethods().FirstOrDefault( m => m.Name == call.MethodName && m.GetParameters().Length == args.Length );

			if ( method == null )
			{
				return new ReturnMessage( new NotImplementedException( String.Format( "The Visual Studio stand-in has no {0}.{1}", call.MethodBase.DeclaringType.Name, call.MethodName ) ), call );
			}

			try
			{
				object result = method.Invoke( target, args );

				return new ReturnMessage( result is ComObject ? ( ( ComObject )result ).Proxy : result, args, args.Length, call.LogicalCallContext, call );
			}
			catch ( TargetInvocationException ex )
			{
				return new ReturnMessage( ex.InnerException, call );
			}
		}

		private static object Unwrap( object value )
		{
			ComProxy	proxy = ( value != null ) && RemotingServices.IsTransparentProxy( value ) ? RemotingServices.GetRealProxy( value ) as ComProxy : null;

			return ( proxy != null ) ? proxy.target : value;
		}
	}

	/// <summary>
	/// One of the IDE's collections: its items by 1-based position or by name, and enumerable.
	/// </summary>
	public class ComCollection : ComObject
	{
		private readonly List<string>		keys = new List<string>();
		private readonly List<ComObject>	items = new List<ComObject>();

		public ComCollection( Type collectionInterface )
			: base( collectionInterface )
		{
		}

		public int Count
		{
			get { return items.Count; }
		}

		public IEnumerable<ComObject> Items
		{
			get { return items; }
		}

		public void Add( string key, ComObject item )
		{
			keys.Add( key );
			items.Add( item );
		}

		public ComObject Item( object index )
		{
			int		position = ( index is int ) ? ( int )index - 1 : keys.FindIndex( key => String.Equals( key, index as string, StringComparison.OrdinalIgnoreCase ) );

			if ( ( position < 0 ) || ( position >= items.Count ) )
			{
				throw new ArgumentException( String.Format( "The collection has no item {0}.", index ) );
			}

			return items[ position ];
		}

		public ComObject get_Item( object index )
		{
			return Item( index );
		}

		public IEnumerator GetEnumerator()
		{
			return items.Select( item => item.Proxy ).ToList().GetEnumerator();
		}
	}
}
