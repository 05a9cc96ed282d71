// Stand-in for the UnityScript runtime piece that the decompiled scripts use: UnityScript.Lang.Array.
using System;
using System.Collections.Generic;

namespace UnityScript.Lang
{
	public class Array
	{
		readonly List<object> elementos;

		// n empty slots
		public Array(int capacity) { elementos = new List<object>(new object[capacity]); }

		public Array(params object[] items) { elementos = new List<object>(items); }

		public object this[int index]
		{
			get => elementos[index];
			set => elementos[index] = value;
		}

		// a typed array; empty slots hold the type's default
		public System.Array ToBuiltin(Type type)
		{
			System.Array lista = System.Array.CreateInstance(type, elementos.Count);
			for (int i = 0; i < elementos.Count; i++)
				if (elementos[i] != null) lista.SetValue(elementos[i], i);
			return lista;
		}
	}
}
