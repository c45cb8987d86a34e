/*
 * Enumerates a late-bound Word variables collection, wrapping the item at the current index in a
 * new WordVariable whenever Current is read.
 */
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Renravia.Word;

namespace Renravia.Word
{
    class WordVariableCollection : IEnumerator<IWordVariable>
    {
        dynamic wordVariables;
        /// <summary>
        /// Starts at 0, so the first MoveNext lands on index 1.
        /// </summary>
        int index;

        internal WordVariableCollection(object wordVariables)
        {
            this.wordVariables = wordVariables;
            this.index = 0;
        }

        public IWordVariable Current
        {
            get
            {
                // Each read builds a new wrapper around the item at index.
                return new Renravia.Word.WordVariable(wordVariables[index]);
            }
        }

        object IEnumerator.Current
        {
            get
            {
                return new Renravia.Word.WordVariable(wordVariables[index]);
            }
        }

        public void Dispose()
        {
        }

        public bool MoveNext()
        {
            index++;
            // Count is read again on every call, so with Count 2 the index goes to 1 and 2 (true),
            // then 3 (false).
            if (index <= wordVariables.Count)
            {
                return true;
            }

            return false;
        }

        public void Reset()
        {
            index = 0;
        }
    }
}
