// Stand-in for the Boo and UnityScript runtimes the decompiled scripts call (the evaluator and
// the equality it compares with) and the marker types EvalAssemblyReferences names. Evaluator.Eval
// runs the small statement forms the game and its mods use: `a = b`, `a == b`, `a != b`, dotted
// member paths, calls, and number, string, true, false and null literals.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace AOT
{
	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type t) { }
	}
}

namespace Boo.Lang
{
	public abstract class AbstractGenerator { }
}

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		static bool Numeric(object o) { return o is int || o is float || o is double || o is long || o is short || o is byte || o is uint || o is decimal; }

		public static bool EqualityOperator(object a, object b)
		{
			if (a is UnityEngine.Object || b is UnityEngine.Object) return (a as UnityEngine.Object) == (b as UnityEngine.Object) && (a == null || a is UnityEngine.Object) && (b == null || b is UnityEngine.Object);
			if (a == null || b == null) return a == null && b == null;
			if (Numeric(a) && Numeric(b)) return Convert.ToDouble(a) == Convert.ToDouble(b);
			return a.Equals(b);
		}
	}
}

namespace UnityScript
{
	public class UnityScriptCompiler { }
}

namespace UnityScript.Lang
{
	/// <summary>
	/// Only List members are here; UnityScript's Array also has its own members such as Push and
	/// length.
	/// </summary>
	public class Array : List<object> { }
}

namespace UnityScript.Scripting
{
	public class EvaluationDomain { }

	public interface IEvaluationDomainProvider
	{
		EvaluationDomain GetEvaluationDomain();
		string[] GetImports();
		Assembly[] GetAssemblyReferences();
	}

	public class EvaluationContext
	{
		public readonly IEvaluationDomainProvider ScriptContainer;
		public EvaluationContext(IEvaluationDomainProvider container) { ScriptContainer = container; }
		public EvaluationContext() { }
	}

	public static class Evaluator
	{
		/// <summary>A place that can be read and, for fields and properties, written.</summary>
		class Ref
		{
			public object value;
			public object target;   // instance, Type, or null
			public MemberInfo member; // field or property the value came from
			public string ns;       // a namespace prefix still being named
			public void Set(object v)
			{
				FieldInfo f = member as FieldInfo;
				PropertyInfo p = member as PropertyInfo;
				if (f != null) f.SetValue(target, To(v, f.FieldType));
				else if (p != null) p.SetValue(target, To(v, p.PropertyType));
				else throw new InvalidOperationException("not assignable");
			}
		}

		static object To(object v, Type t)
		{
			if (v == null || t.IsInstanceOfType(v)) return v;
			if (t.IsEnum) return v is string ? Enum.Parse(t, (string)v) : Enum.ToObject(t, v);
			if (t == typeof(string)) return Convert.ToString(v, CultureInfo.InvariantCulture);
			return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
		}

		public static object Eval(EvaluationContext context, string code)
		{
			object last = null;
			// Statements are split at every semicolon and line break, even inside a string
			// literal, and each statement is read as one assignment or one comparison; the real
			// evaluator compiles full UnityScript.
			foreach (string stmt in (code ?? "").Split(new[] { ';', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries))
			{
				List<string> toks = Lex(stmt);
				if (toks.Count == 0 || toks[0].StartsWith("//")) continue;
				int pos = 0;
				Parser p = new Parser { toks = toks, ctx = context };
				Ref r = p.Expr(ref pos);
				if (pos < toks.Count && toks[pos] == "=")
				{
					pos++;
					object v = p.Expr(ref pos).value;
					r.Set(v);
					last = v;
				}
				else last = r.value;
				if (pos < toks.Count) throw new FormatException("Unexpected '" + toks[pos] + "' in: " + stmt.Trim());
			}
			return last;
		}

		static List<string> Lex(string s)
		{
			List<string> t = new List<string>();
			int i = 0;
			while (i < s.Length)
			{
				char c = s[i];
				if (char.IsWhiteSpace(c)) { i++; continue; }
				if (c == '/' && i + 1 < s.Length && s[i + 1] == '/') { if (t.Count == 0) t.Add("//"); break; }
				int j = i + 1;
				if (char.IsLetter(c) || c == '_') { while (j < s.Length && (char.IsLetterOrDigit(s[j]) || s[j] == '_')) j++; }
				else if (char.IsDigit(c) || c == '-' && j < s.Length && char.IsDigit(s[j])) { while (j < s.Length && (char.IsDigit(s[j]) || s[j] == '.')) j++; if (j < s.Length && s[j] == 'f') j++; }
				else if (c == '"' || c == '\'') { while (j < s.Length && s[j] != c) j++; j++; }
				else if ((c == '=' || c == '!') && j < s.Length && s[j] == '=') j++;
				t.Add(s.Substring(i, Math.Min(j, s.Length) - i));
				i = j;
			}
			return t;
		}

		class Parser
		{
			public List<string> toks;
			public EvaluationContext ctx;
			const BindingFlags Inst = BindingFlags.Public | BindingFlags.Instance, Stat = BindingFlags.Public | BindingFlags.Static;

			public Ref Expr(ref int pos)
			{
				Ref a = Postfix(ref pos);
				if (pos < toks.Count && (toks[pos] == "==" || toks[pos] == "!="))
				{
					bool eq = toks[pos++] == "==";
					Ref b = Postfix(ref pos);
					return new Ref { value = Boo.Lang.Runtime.RuntimeServices.EqualityOperator(a.value, b.value) == eq };
				}
				return a;
			}

			Ref Postfix(ref int pos)
			{
				Ref r = Primary(ref pos);
				while (pos < toks.Count)
				{
					if (toks[pos] == "." && pos + 1 < toks.Count) { r = Member(r, toks[pos + 1]); pos += 2; }
					else if (toks[pos] == "(") { r = Call(r, Args(ref pos)); }
					else break;
				}
				if (r.ns != null) throw new MissingMemberException("Unknown name: " + r.ns);
				return r;
			}

			List<object> Args(ref int pos)
			{
				List<object> args = new List<object>();
				pos++;
				while (pos < toks.Count && toks[pos] != ")")
				{
					args.Add(Expr(ref pos).value);
					if (pos < toks.Count && toks[pos] == ",") pos++;
				}
				pos++;
				return args;
			}

			Ref Primary(ref int pos)
			{
				string t = toks[pos++];
				if (t == "(") { Ref r = Expr(ref pos); pos++; return r; }
				if (t[0] == '"' || t[0] == '\'') return new Ref { value = t.Substring(1, Math.Max(0, t.Length - 2)) };
				if (char.IsDigit(t[0]) || t[0] == '-')
				{
					if (t.Contains(".") || t.EndsWith("f")) return new Ref { value = float.Parse(t.TrimEnd('f'), CultureInfo.InvariantCulture) };
					return new Ref { value = int.Parse(t, CultureInfo.InvariantCulture) };
				}
				if (t == "true" || t == "false") return new Ref { value = t == "true" };
				if (t == "null") return new Ref { value = null };
				return Name(t);
			}

			/// <summary>The context's own fields, then the provider's members, then a type or namespace.</summary>
			Ref Name(string name)
			{
				MemberInfo m = Find(ctx.GetType(), name, Inst, true);
				if (m != null) return Read(ctx, m);
				IEvaluationDomainProvider prov = ctx.ScriptContainer;
				if (prov != null && (m = Find(prov.GetType(), name, Inst | Stat, false)) != null) return Read(prov, m);
				if (prov != null && prov.GetType().GetMethods().Any(x => x.Name == name)) return new Ref { target = prov, value = new MethodRef { name = name } };
				Type type = FindType(name);
				if (type != null) return new Ref { value = type };
				return new Ref { ns = name };
			}

			Type FindType(string name)
			{
				IEvaluationDomainProvider prov = ctx.ScriptContainer;
				IEnumerable<Assembly> asms = prov != null ? prov.GetAssemblyReferences() : AppDomain.CurrentDomain.GetAssemblies();
				IEnumerable<string> prefixes = new[] { "" }.Concat((prov != null ? prov.GetImports() : new string[0]).Select(i => i + "."));
				foreach (string pre in prefixes)
					foreach (Assembly a in asms.Where(x => x != null))
					{
						Type t = a.GetType(pre + name);
						if (t != null) return t;
					}
				return null;
			}

			static MemberInfo Find(Type t, string name, BindingFlags flags, bool declaredOnly)
			{
				if (declaredOnly) flags |= BindingFlags.DeclaredOnly;
				return (MemberInfo)t.GetField(name, flags) ?? t.GetProperty(name, flags);
			}

			static Ref Read(object target, MemberInfo m)
			{
				object v = m is FieldInfo ? ((FieldInfo)m).GetValue(target is Type ? null : target) : ((PropertyInfo)m).GetValue(target is Type ? null : target);
				return new Ref { value = v, target = target is Type ? null : target, member = m };
			}

			class MethodRef { public string name; }

			Ref Member(Ref r, string name)
			{
				if (r.ns != null)
				{
					string full = r.ns + "." + name;
					foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
					{
						Type t = a.GetType(full);
						if (t != null) return new Ref { value = t };
					}
					return new Ref { ns = full };
				}
				if (r.value == null) throw new NullReferenceException("Cannot read '" + name + "' of null");
				Type type = r.value as Type;
				MemberInfo m = type != null ? Find(type, name, Stat, false) : Find(r.value.GetType(), name, Inst, false);
				if (m != null) return Read(type ?? r.value, m);
				if (type != null && type.GetNestedType(name) != null) return new Ref { value = type.GetNestedType(name) };
				return new Ref { target = r.value, value = new MethodRef { name = name } };
			}

			Ref Call(Ref r, List<object> args)
			{
				MethodRef mr = r.value as MethodRef;
				if (mr == null) throw new MissingMethodException("Not a method");
				Type type = r.target as Type;
				object inst = type != null ? null : r.target;
				Type on = type ?? r.target.GetType();
				foreach (MethodInfo m in on.GetMethods(type != null ? Stat : Inst).Where(x => x.Name == mr.name && x.GetParameters().Length == args.Count))
				{
					ParameterInfo[] ps = m.GetParameters();
					try { return new Ref { value = m.Invoke(inst, args.Select((a, i) => To(a, ps[i].ParameterType)).ToArray()) }; }
					catch (InvalidCastException) { }
					catch (FormatException) { }
				}
				throw new MissingMethodException(on.Name + "." + mr.name);
			}
		}
	}
}
