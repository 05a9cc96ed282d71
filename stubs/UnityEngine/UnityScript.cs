// Stand-in for the UnityScript runtime pieces that the decompiled scripts use: UnityScript.Lang.Array and
// Boo.Lang.Runtime.RuntimeServices.op_Addition.
using System;
using System.Collections.Generic;
using System.Globalization;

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

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// the string joined with x's text
		public static string op_Addition(string lhs, object rhs) => lhs + Convert.ToString(rhs, CultureInfo.InvariantCulture);
	}
}
