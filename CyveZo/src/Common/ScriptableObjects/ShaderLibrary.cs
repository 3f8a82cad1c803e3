/*
 * A Unity asset that lists shaders with named properties, looked up by shader name or by Shader
 * reference through a linear scan. On enable and on every inspector validation, Refresh rebuilds
 * each entry's key-to-definition table and caches each property's Shader.PropertyToID value. Id
 * and PropertyDefinitionTable are only current after one of those callbacks has run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CyveZo.Common.ScriptableObjects
{
	[CreateAssetMenu(menuName = "CyveZo/Shader Library")]
	public sealed class ShaderLibrary : ScriptableObject
	{
		[Serializable]
		public class PropertyDef
		{
			public string key;
			public string propertyName;
			/// <summary>
			/// Unity does not serialize this auto property, so it holds 0 until UpdateId runs.
			/// </summary>
			public int Id { get; private set; }
			public void UpdateId()
			{
				Id = Shader.PropertyToID(propertyName);
			}
		}

		[Serializable]
		public class Entry
		{
			public string shaderName;
			public Shader shader;
			public PropertyDef[] propertyDefinitions;

			public IReadOnlyDictionary<string, PropertyDef> PropertyDefinitionTable => _propertyDefinitionTable;
			private readonly Dictionary<string, PropertyDef> _propertyDefinitionTable = new Dictionary<string, PropertyDef>();

			public void UpdateTable()
			{
				_propertyDefinitionTable.Clear();
				foreach (var p in propertyDefinitions)
				{
					// Duplicate keys don't throw; the later definition in the array wins.
					_propertyDefinitionTable[p.key] = p;
				}
			}
		}

		public Entry[] entries;

		public Entry GetEntryByName(string shaderName)
		{
			foreach (var e in entries)
			{
				if (e.shaderName == shaderName) return e;
			}
			// The first matching entry wins when names repeat; null means no entry matched.
			return null;
		}

		public Entry GetEntryByShader(Shader shader)
		{
			foreach (var e in entries)
			{
				if (e.shader == shader) return e;
			}
			return null;
		}

		private void OnValidate()
		{
			Refresh();
		}

		private void OnEnable()
		{
			Refresh();
		}

		private void Refresh()
		{
			// An unset entries array makes both Unity callbacks a no-op.
			if (entries == null) return;

			// Update dictionaries for faster access
			foreach (var e in entries)
			{
				e.UpdateTable();

				foreach (var p in e.propertyDefinitions)
				{
					p.UpdateId();
				}
			}
		}
	}
}
