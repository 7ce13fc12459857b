/*
 * Lists the assemblies that runtime-evaluated scripts may reference: this assembly, the core
 * library, the AOT attribute's assembly, and the UnityScript and Boo runtimes.
 */
using System;
using System.Reflection;

[Serializable]
internal class EvalAssemblyReferences
{
	public EvalAssemblyReferences()
	{
	}

	[NonSerialized]
	public static readonly Assembly[] Value = new Assembly[]{Assembly.GetExecutingAssembly(), typeof(AOT.MonoPInvokeCallbackAttribute).Assembly, typeof(object).Assembly, typeof(UnityScript.UnityScriptCompiler).Assembly, typeof(Boo.Lang.AbstractGenerator).Assembly, typeof(UnityScript.Lang.Array).Assembly};
}
