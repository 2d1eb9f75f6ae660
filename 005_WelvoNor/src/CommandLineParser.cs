using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Linq;

namespace WelvoNor
{
	// To parse a string containing the witespace shell-like command line arguments.
	public class CommandLineParser
	{
		private Dictionary<string, string> _dict = new Dictionary<string, string>();
		private string _commandLine = string.Empty;
		private string[]	_argList;


		public bool IsSilent {
			// True whenever --silent appears, with or without a value.
			get { return HasOption("--silent"); }
		}

		public string[] GetArguments()
		{
			return _argList;
		}

		public string GetCommandLine()
		{
			return _commandLine;
		}

		public bool GetOption(string option, out string value)
		{
			bool ret = false;
			value = string.Empty;
			if (_dict.ContainsKey(option))
			{
				value = _dict[option];
				ret = true;
			}
			return ret;
		}

		public bool HasOption(string option)
		{
			return _dict.ContainsKey(option);
		}

		public string GetArg(int index)
		{
			// Requires a prior parse; an index past the end gives an empty string, a negative
			// index throws.
			if (index < _argList.Length)
				return _argList[index];
			return string.Empty;   // String.Empty
		}

		// this applies only if this is a mounted site.
		// containing the friendly name for this site.
		string siteName = null;
		public bool HasSiteName()
		{
			return !string.IsNullOrEmpty(siteName);
		}

		public string GetSiteName()
		{
			return siteName;
		}

		public bool GetSiteName(out string name)
		{
			name = siteName;
			return HasSiteName();
		}

		public void SetSiteName(string name)
		{
			siteName = name;
		}

		// ParseArgs assumes that the caller has already split up the given command line string into individual arguments. 
		// This is in contrast to ParseCommandLine, which will split up a command line string while respecting rules regarding whitespace and quoted text. 
		public void ParseArgs(string[] args)
		{
			string key = string.Empty;
			this.siteName = null;
			// Each parse starts afresh, so options of an earlier line do not stick.
			_dict.Clear();
			_commandLine = string.Empty;
			_argList = args;
			// values need not map to a parameter.
			foreach (string arg in args)
			{
				// Builds a comma-separated copy of the arguments.
				if (!string.IsNullOrEmpty(_commandLine))
					_commandLine += ", ";
				_commandLine += arg;

				string value = string.Empty;
				// assume this it is a parameter.
				if (arg.StartsWith("--", StringComparison.CurrentCultureIgnoreCase))
				{
					// prev key has no value. Since this is a new key, save the old key.
					if (key.Length > 0)
					{
						// An option directly followed by another option gets an empty value.
						// Dictionary.Add throws if the same option appears twice.
						_dict.Add(key, value);
					}
					key = arg;   // save this key and get the value
				}
				else
				{
					value = arg;
					// this might be a value param.
					if (key.Length > 0 && !_dict.ContainsKey(key))
					{
						// Only the first plain argument after an option becomes its value: "--site
						// a b" stores --site=a, while b stays only in the argument list.
						_dict.Add(key, value);
					}
					key = string.Empty;
				}
			}

			// add the last argument.
			if (key.Length > 0)
			{
				// A trailing option with no value is stored with an empty value.
				_dict.Add(key, string.Empty);
			}
		}

		public void ParseCommandLine(string commandLine)
		{
			string[] args = SplitCommandLine(commandLine).ToArray();
			ParseArgs(args);
		}

		/// <summary>
		/// Splits the given <paramref name="commandLine"/> into arguments.
		/// </summary>
		/// <param name="commandLine">The command line to split.</param>
		/// <returns>An <see cref="IEnumerable&lt;String&gt;"/> that contains the individual command line arguments.</returns>
		public IEnumerable<string> SplitCommandLine(string commandLine)
		{
			bool inQuotes = false;

			// Spaces inside double quotes do not split: a "b c" gives a and b c. The lambda keeps
			// quote state, so characters must be visited in order.
			return commandLine.Split(c => {
				if (c == '\"')
					inQuotes = !inQuotes;

				return !inQuotes && c == ' ';
			})
				.Select(arg => arg.Trim().TrimMatchingQuotes('\"'))
				.Where(arg => !string.IsNullOrEmpty(arg));
		}
	}
}
