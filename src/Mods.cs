/*
 * Runs script files from local mod folders through the UnityScript evaluator, but only while
 * offline with mod loading enabled. Start reads each file in the start folder in turn, waits for
 * the read, evaluates the text and counts it. It then adds one to the count for each file in the
 * update folder. Once the count is above zero, Update starts upmo, which reads and evaluates the
 * update folder's files. The evaluator gets its domain, imports and assemblies from this class.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityScript.Scripting;

[Serializable]
public class Mods : MonoBehaviour, IEvaluationDomainProvider
{
	public int mods;

	[NonSerialized]
	private EvaluationDomain evaluationDomain;

	public IEnumerator Start()
	{
		var context = new StartContext(this);

		if (!BANK.isConnected() && BANK.loadmod)
		{
			context.info = new DirectoryInfo("C:/sfmods/start/");
			// A missing folder holds no mods.
			context.fileInfo = context.info.Exists ? context.info.GetFiles() : new FileInfo[0];
			int index = 0;
			FileInfo[] files = context.fileInfo;
			int count = files.Length;
			while (index < count)
			{
				context.www = new WWW("file://C:/sfmods/start/" + files[index].Name);
				// Yielding the WWW suspends the coroutine until the read finishes, so text is
				// ready for Eval.
				yield return context.www;
				Evaluator.Eval(context, context.www.text);
				mods++;
				index++;
			}
			context.info3 = new DirectoryInfo("C:/sfmods/update/");
			context.fileInfo3 = context.info3.Exists ? context.info3.GetFiles() : new FileInfo[0];
			int updateIndex = 0;
			FileInfo[] updateFiles = context.fileInfo3;
			int updateCount = updateFiles.Length;
			while (updateIndex < updateCount)
			{
				// Update files add to the count here but are evaluated only in upmo; with two
				// start files and one update file, mods ends at 3.
				mods++;
				updateIndex++;
			}
		}
	}

	public void Update()
	{
		if (BANK.isConnected() == false && mods > 0 && BANK.loadmod)
		{
			StartCoroutine_Auto(upmo());
		}
	}

	public IEnumerator upmo()
	{
		var context = new UpmoContext(this);

		context.info2 = new DirectoryInfo("C:/sfmods/update/");
		context.fileInfo2 = context.info2.Exists ? context.info2.GetFiles() : new FileInfo[0];
		int index = 0;
		FileInfo[] files = context.fileInfo2;
		int count = files.Length;
		while (index < count)
		{
			context.www2 = new WWW("file://C:/sfmods/update/" + files[index].Name);
			yield return context.www2;
			Evaluator.Eval(context, context.www2.text);
			index++;
		}
	}

	public EvaluationDomain GetEvaluationDomain()
	{
		// The domain is created on first request and then reused, so all evaluations from this
		// component share one domain.
		return evaluationDomain ?? (evaluationDomain = new EvaluationDomain());
	}

	public string[] GetImports()
	{
		return new string[] { "System.IO", "UnityEngine", "System.Collections" };
	}

	public Assembly[] GetAssemblyReferences()
	{
		return EvalAssemblyReferences.Value;
	}

	[Serializable]
	public class StartContext : EvaluationContext
	{
		public DirectoryInfo info;

		public FileInfo[] fileInfo;

		public WWW www;

		public DirectoryInfo info3;

		public FileInfo[] fileInfo3;

		public StartContext(IEvaluationDomainProvider container) : base(container)
		{
		}

		public StartContext()
		{
		}
	}

	[Serializable]
	public class UpmoContext : EvaluationContext
	{
		public DirectoryInfo info2;

		public FileInfo[] fileInfo2;

		public WWW www2;

		public UpmoContext(IEvaluationDomainProvider container) : base(container)
		{
		}

		public UpmoContext()
		{
		}
	}
}
