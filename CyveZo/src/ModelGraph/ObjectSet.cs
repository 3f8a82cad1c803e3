/*
 * Stores named values of six kinds for one object: colors, floats, matrices, mesh ids, texture ids
 * and vectors, each in its own dictionary under its own interned key type. A Set that stores a new
 * or changed value raises NeedsUpdateDependents and increments Revision; a Clear that removes a
 * key raises only the flag. The flag stays raised until ClearNeedsUpdateDependents, which
 * ObjectSetCollection calls for all its sets at once. UpdateRevision adds one more revision when a
 * referenced mesh or texture, restored in the graph, reports that its dependents need updating.
 */
using System.Collections.Generic;
using CyveZo.Common;
using CyveZo.Common.Types;
using CyveZo.Restorable;
using UnityEngine;

namespace CyveZo.ModelGraph
{
/// <summary>
/// The private constructors leave GetInterned, which asks the static interner whose factory calls
/// the private constructor, as the only way to obtain a key; the five other key types repeat this
/// shape.
/// </summary>
public sealed class ObjectSetColorKey : ObjectSetKey
{
	static private readonly Interner<string,ObjectSetColorKey> s_interner
		= new Interner<string,ObjectSetColorKey>( key => new ObjectSetColorKey(key) );
	static public ObjectSetColorKey GetInterned( string val ) { return s_interner.GetInterned(val); }
	private ObjectSetColorKey() : base() {}
	private ObjectSetColorKey( string val ) : base(val) {}
}

public sealed class ObjectSetFloatKey : ObjectSetKey
{
	static private readonly Interner<string,ObjectSetFloatKey> s_interner
		= new Interner<string,ObjectSetFloatKey>( key => new ObjectSetFloatKey(key) );
	static public ObjectSetFloatKey GetInterned( string val ) { return s_interner.GetInterned(val); }
	private ObjectSetFloatKey() : base() {}
	private ObjectSetFloatKey( string val ) : base(val) {}
}

/// <summary>
/// Common base of the six key types; keeping them as separate types is what lets ObjectSet overload
/// Set, Get, Contains and Clear by value kind.
/// </summary>
public abstract class ObjectSetKey : PrimitiveWrapper<string>
{
	protected ObjectSetKey() {}
	protected ObjectSetKey( string val ) : base( val ) {}
}

public sealed class ObjectSetMatrixKey : ObjectSetKey
{
	static private readonly Interner<string,ObjectSetMatrixKey> s_interner
		= new Interner<string,ObjectSetMatrixKey>( key => new ObjectSetMatrixKey(key) );
	static public ObjectSetMatrixKey GetInterned( string val ) { return s_interner.GetInterned(val); }
	private ObjectSetMatrixKey() : base() {}
	private ObjectSetMatrixKey( string val ) : base(val) {}
}

public sealed class ObjectSetMeshKey : ObjectSetKey
{
	static private readonly Interner<string,ObjectSetMeshKey> s_interner
		= new Interner<string,ObjectSetMeshKey>( key => new ObjectSetMeshKey(key) );
	static public ObjectSetMeshKey GetInterned( string val ) { return s_interner.GetInterned(val); }
	private ObjectSetMeshKey() : base() {}
	private ObjectSetMeshKey( string val ) : base(val) {}
}

public sealed class ObjectSetTextureKey : ObjectSetKey
{
	static private readonly Interner<string,ObjectSetTextureKey> s_interner
		= new Interner<string,ObjectSetTextureKey>( key => new ObjectSetTextureKey(key) );
	static public ObjectSetTextureKey GetInterned( string val ) { return s_interner.GetInterned(val); }
	private ObjectSetTextureKey() : base() {}
	private ObjectSetTextureKey( string val ) : base(val) {}
}

public sealed class ObjectSetVectorKey : ObjectSetKey
{
	static private readonly Interner<string,ObjectSetVectorKey> s_interner
		= new Interner<string,ObjectSetVectorKey>( key => new ObjectSetVectorKey(key) );
	static public ObjectSetVectorKey GetInterned( string val ) { return s_interner.GetInterned(val); }
	private ObjectSetVectorKey() : base() {}
	private ObjectSetVectorKey( string val ) : base(val) {}
}

public sealed class ObjectSet
{
	public ObjectSetId Id {get; private set;}
	public long Revision {get; private set;}
	/// <summary>
	/// Revision never decreases, while this flag is the only state that is ever reset.
	/// </summary>
	public bool NeedsUpdateDependents {get; private set;}

	private Dictionary<ObjectSetColorKey,Color> colors;
	private Dictionary<ObjectSetFloatKey,float> floats;
	private Dictionary<ObjectSetMatrixKey,Matrix4x4> matrices;
	private Dictionary<ObjectSetMeshKey,MeshId> meshes;
	private Dictionary<ObjectSetTextureKey,TextureId> textures;
	private Dictionary<ObjectSetVectorKey,Vector4> vectors;

	public ObjectSet( ObjectSetId id )
	{
		this.Id = id;
		this.colors = new Dictionary<ObjectSetColorKey,Color>();
		this.floats = new Dictionary<ObjectSetFloatKey,float>();
		this.matrices = new Dictionary<ObjectSetMatrixKey,Matrix4x4>();
		this.meshes = new Dictionary<ObjectSetMeshKey,MeshId>();
		this.textures = new Dictionary<ObjectSetTextureKey,TextureId>();
		this.vectors = new Dictionary<ObjectSetVectorKey,Vector4>();
		this.Revision = 1;
	}

	public void Set( ObjectSetColorKey key, Color color )
	{
		Color oldVal;
		// An equal existing value returns early, so repeating a Set changes nothing: setting one
		// color twice on a new set moves Revision from 1 to 2, not 3.
		if( colors.TryGetValue( key, out oldVal ) && ( color == oldVal ) ) return;
		colors[key] = color;
		NeedsUpdateDependents = true;
		++Revision;
	}

	public void Set( ObjectSetFloatKey key, float val )
	{
		float oldVal;
		// Exact float comparison: any numeric difference, even one from rounding, counts as a
		// change, and since NaN never equals itself, setting NaN always bumps Revision.
		if( floats.TryGetValue( key, out oldVal ) && ( val == oldVal ) ) return;
		floats[key] = val;
		NeedsUpdateDependents = true;
		++Revision;
	}

	public void Set( ObjectSetMatrixKey key, Matrix4x4 matrix )
	{
		Matrix4x4 oldVal;
		if( matrices.TryGetValue( key, out oldVal ) && ( matrix == oldVal ) ) return;
		matrices[key] = matrix;
		NeedsUpdateDependents = true;
		++Revision;
	}

	public void Set( ObjectSetMeshKey key, MeshId mesh )
	{
		MeshId oldVal;
		// A null mesh id may be stored here; UpdateRevision skips such entries.
		if( meshes.TryGetValue( key, out oldVal ) && ( mesh == oldVal ) ) return;
		meshes[key] = mesh;
		NeedsUpdateDependents = true;
		++Revision;
	}

	public void Set( ObjectSetTextureKey key, TextureId texture )
	{
		TextureId oldVal;
		if( textures.TryGetValue( key, out oldVal ) && ( texture == oldVal ) ) return;
		textures[key] = texture;
		NeedsUpdateDependents = true;
		++Revision;
	}

	public void Set( ObjectSetVectorKey key, Vector4 vector )
	{
		Vector4 oldVal;
		// Unity's Vector4 equality tolerates differences below a small epsilon, so such a tiny
		// change is treated as no change and not stored.
		if( vectors.TryGetValue( key, out oldVal ) && ( vector == oldVal ) ) return;
		vectors[key] = vector;
		NeedsUpdateDependents = true;
		++Revision;
	}

	/// <summary>
	/// Each Get indexes its dictionary directly and throws KeyNotFoundException for a key never set
	/// or already cleared; use Contains when absence is possible.
	/// </summary>
	public Color Get( ObjectSetColorKey key )
	{
		return colors[key];
	}

	public float Get( ObjectSetFloatKey key )
	{
		return floats[key];
	}

	public Matrix4x4 Get( ObjectSetMatrixKey key )
	{
		return matrices[key];
	}

	public MeshId Get( ObjectSetMeshKey key )
	{
		return meshes[key];
	}

	public TextureId Get( ObjectSetTextureKey key )
	{
		return textures[key];
	}

	public Vector4 Get( ObjectSetVectorKey key )
	{
		return vectors[key];
	}

	public bool Contains( ObjectSetColorKey key )
	{
		return colors.ContainsKey( key );
	}
	
	public bool Contains( ObjectSetFloatKey key )
	{
		return floats.ContainsKey( key );
	}
	
	public bool Contains( ObjectSetMatrixKey key )
	{
		return matrices.ContainsKey( key );
	}
	
	public bool Contains( ObjectSetTextureKey key )
	{
		return textures.ContainsKey( key );
	}
	
	public bool Contains( ObjectSetMeshKey key )
	{
		return meshes.ContainsKey( key );
	}
	
	public bool Contains( ObjectSetVectorKey key )
	{
		return vectors.ContainsKey( key );
	}

	/// <summary>
	/// The |= keeps an already raised flag raised when nothing was removed; a false result leaves
	/// all state unchanged.
	/// </summary>
	public bool Clear( ObjectSetColorKey key )
	{
		bool cleared = colors.Remove( key );
		this.NeedsUpdateDependents |= cleared;
		return cleared;
	}
	
	public bool Clear( ObjectSetFloatKey key )
	{
		bool cleared = floats.Remove( key );
		this.NeedsUpdateDependents |= cleared;
		return cleared;
	}
	
	public bool Clear( ObjectSetMatrixKey key )
	{
		bool cleared = matrices.Remove( key );
		this.NeedsUpdateDependents |= cleared;
		return cleared;
	}
	
	public bool Clear( ObjectSetTextureKey key )
	{
		bool cleared = textures.Remove( key );
		this.NeedsUpdateDependents |= cleared;
		return cleared;
	}
	
	public bool Clear( ObjectSetMeshKey key )
	{
		bool cleared = meshes.Remove( key );
		this.NeedsUpdateDependents |= cleared;
		return cleared;
	}
	
	public bool Clear( ObjectSetVectorKey key )
	{
		bool cleared = vectors.Remove( key );
		this.NeedsUpdateDependents |= cleared;
		return cleared;
	}

	/// <summary>
	/// Views over the live dictionaries rather than copies: they show later Sets and Clears, and
	/// modifying the set while enumerating one throws.
	/// </summary>
	public IReadOnlyDictionary<ObjectSetColorKey,Color> Colors { get{ return colors; } }
	public IReadOnlyDictionary<ObjectSetFloatKey,float> Floats { get{ return floats; } }
	public IReadOnlyDictionary<ObjectSetMatrixKey,Matrix4x4> Matrices { get{ return matrices; } }
	public IReadOnlyDictionary<ObjectSetTextureKey,TextureId> Textures { get{ return textures; } }
	public IReadOnlyDictionary<ObjectSetMeshKey,MeshId> Meshes { get{ return meshes; } }
	public IReadOnlyDictionary<ObjectSetVectorKey,Vector4> Vectors { get{ return vectors; } }

	public void ClearNeedsUpdateDependents()
	{
		this.NeedsUpdateDependents = false;
	}

	/// <summary>
	/// Adds at most one revision per call: it stops at the first mesh, then texture, that is
	/// restored and flagged. Sources not yet restored are passed over, and a bump here depends on
	/// their flags still being raised when it runs.
	/// </summary>
	public void UpdateRevision( Graph graph )
	{
		foreach( var mesh in meshes.Values )
		{
			if( mesh == null ) continue;
			IMesh<UnresolvedMesh> mesh2;
			// mesh2 is examined only when the graph reports the mesh as Restored; the && keeps
			// other states from reading it.
			if( graph.GetUnresolvedMesh( mesh ).GetAsync( out mesh2 ) == RestorationState.Restored
				&& mesh2.NeedsUpdateDependents )
			{
				++Revision;
				// Returning here also skips the texture loop, so several changed sources still
				// give one bump.
				return;
			}
		}
		foreach( var texture in textures.Values )
		{
			if( texture == null ) continue;
			ITexture texture2;
			if( graph.GetTexture( texture ).GetAsync( out texture2 ) == RestorationState.Restored
				&& texture2.NeedsUpdateDependents )
			{
				++Revision;
				return;
			}
		}
	}
}

} // CyveZo.ModelGraph
