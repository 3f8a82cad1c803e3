/*
 * Wraps a name-to-float dictionary as a plugin input collection whose equality compares contents,
 * tolerating small float differences. Enumeration yields nothing; the values are reached only
 * through Body, a read-only view of the dictionary, which is kept by reference so the caller's
 * later edits show through.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace CyveZo.ModelGraph
{

public sealed class PluginInputParameterSet : IPluginInputCollection, IEquatable<PluginInputParameterSet>
{
	private readonly Dictionary<string,float> body;

	public IReadOnlyDictionary<string,float> Body { get{ return body; } }

	public PluginInputParameterSet( Dictionary<string,float> body )
	{
		if( object.ReferenceEquals( body, null ) )
		{
			throw new ArgumentNullException( "body" );
		}
		this.body = body;
	}

	public IEnumerator<object> GetEnumerator()
	{
		yield break;
	}

	IEnumerator IEnumerable.GetEnumerator()
	{
		yield break;
	}

	public override bool Equals(object obj)
	{
		if( ! ( obj is PluginInputParameterSet ) ) return false;
		return Equals( (PluginInputParameterSet)obj );
	}

	public bool Equals( PluginInputParameterSet other )
	{
		if( object.ReferenceEquals( other, null ) ) return false;
		// Equal counts plus every key of this set present in the other mean both hold exactly the
		// same keys.
		if( this.body.Count != other.body.Count ) return false;
		foreach( var kvp in this.body )
		{
			float otherVal;
			if( ! other.body.TryGetValue( kvp.Key, out otherVal ) ) return false;
			// For example, 0.5 and 0.5000001 count as equal here, while 0.5 and 0.6 do not.
			if( !Mathf.Approximately( kvp.Value, otherVal ) ) return false;
		}
		return true;
	}

	public static bool operator ==( PluginInputParameterSet lhs, PluginInputParameterSet rhs )
	{
		if( (object)lhs == null && (object)rhs == null ) return true;
		if( (object)lhs == null || (object)rhs == null ) return false;
		return lhs.Equals( rhs );
	}

	public static bool operator !=( PluginInputParameterSet lhs, PluginInputParameterSet rhs )
	{
		return !( lhs == rhs );
	}

	/// <summary>
	/// A constant hash keeps approximately equal sets hashing alike.
	/// </summary>
	public override int GetHashCode()
	{
		return 0;
	}
}

} // CyveZo.ModelGraph
