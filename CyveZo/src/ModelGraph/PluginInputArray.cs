/*
 * Wraps an object array as a plugin input collection with value equality: two instances are equal
 * when their arrays hold equal elements in the same order, compared with each element's Equals.
 * The array is kept by reference, so later changes by the caller alter both enumeration and
 * equality.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CyveZo.ModelGraph
{

public sealed class PluginInputArray : IPluginInputCollection, IEquatable<PluginInputArray>
{
	private readonly object[] body;

	public PluginInputArray( object[] body )
	{
		if( body == null )
		{
			throw new ArgumentNullException( "body" );
		}
		this.body = body;
	}

	public IEnumerator<object> GetEnumerator()
	{
		return ((IEnumerable<object>)body).GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		return body.GetEnumerator();
	}

	public override bool Equals(object obj)
	{
		if( ! ( obj is PluginInputArray ) ) return false;
		return Equals( (PluginInputArray)obj );
	}

	public bool Equals( PluginInputArray other )
	{
		if( (object)other == null ) return false;
		return body.SequenceEqual( other.body );
	}

	public static bool operator ==( PluginInputArray lhs, PluginInputArray rhs )
	{
		if( (object)lhs == null && (object)rhs == null ) return true;
		if( (object)lhs == null || (object)rhs == null ) return false;
		return lhs.Equals( rhs );
	}

	public static bool operator !=( PluginInputArray lhs, PluginInputArray rhs )
	{
		return !( lhs == rhs );
	}

	/// <summary>
	/// A constant hash keeps equal arrays hashing alike whatever their contents.
	/// </summary>
	public override int GetHashCode()
	{
		return 0;
	}
}

} // CyveZo.ModelGraph
