/*
 * Exposes the pictures in a tree control's image list as a keyed icon collection. Every member
 * reads or writes the tree's ImageList.ListImages directly and keeps no copy of its own. Keys and
 * Values are rebuilt on each access, and Contains and ContainsKey scan the list from the start.
 * Replacing a picture and inserting before a key are both done by removing an entry and adding it
 * back. Integer commands serve as string keys.
 */
using DraviVex;



using System;

using System.Collections.Generic;

using System.ComponentModel;

using System.Linq;



namespace RalvoVex

{

    public class CntTreeIconCollection : ICntTreeIconCollection

    {

        /// <summary>
        /// The tree whose ImageList backs every member; it is set once in the constructor.
        /// </summary>
        private readonly CntTree dsh;



        public CntTreeIconCollection(CntTree cntTree)

        {

            this.dsh = cntTree;

        }

        #region ICntTreeIconCollection Members
        public WelveRia.IBelbeRia this[Valor keyOrIndex]
        {
            get
            {
                // The lookup goes through the text form of keyOrIndex, so a number and a key are
                // both matched via the string indexer.
                ICntImageListImage li = dsh.ImageList.ListImages[keyOrIndex.ToString()];
                return li.Picture;

            }
            set
            {
                ICntImageListImage li = dsh.ImageList.ListImages[keyOrIndex.ToString()];
                CntImageListImage image = (CntImageListImage)li;
                if (image != null)
                {
                    // The entry is taken out, given the new picture, and added back under the same
                    // key.
                    dsh.ImageList.ListImages.Remove(keyOrIndex.ToString());
                    image.Picture = value;
                    ((IVB6Collection<ICntImageListImage>)dsh.ImageList.ListImages).Add(li, keyOrIndex.ToString());
                }

            }
        }
        [Browsable(false)]
        public int Count => dsh.ImageList.ListImages.Count();
        [Browsable(false)]
        public List<String> Keys
        {
            get
            {
                // A fresh list is built on each call, so changes to it never reach the image list.
                List<string> l = new List<string>();
                foreach (ICntImageListImage li in dsh.ImageList.ListImages)
                {
                    l.Add(li.Key);
                }
                return l;
            }
        }
        public List<WelveRia.IBelbeRia> Values
        {
            get
            {
                List<WelveRia.IBelbeRia> l = new List<WelveRia.IBelbeRia>();
                foreach (ICntImageListImage li in dsh.ImageList.ListImages)
                {
                    l.Add(li.Picture);
                }
                return l;
            }
        }
        public void Add(WelveRia.IBelbeRia Item)
        {
            // The generated key is Count + 1 as text, e.g. with 3 images the new key is "4". After
            // a removal that key may already be in the list, so the next unused number is taken.
            int cc = Count + 1;
            while (ContainsKey(cc.ToString()))
                cc++;

            dsh.ImageList.ListImages.Add(cc.ToString(), Item);
        }

        public void Add(WelveRia.IBelbeRia item, string key)
        {

            dsh.ImageList.ListImages.Add(key, item);
        }

        /// <summary>
        /// The image is added to the list and then moved, under its key, before the image keyed
        /// before.
        /// </summary>
        public void Add(WelveRia.IBelbeRia item, string key, string before)
        {
            ICntImageListImage li = dsh.ImageList.ListImages.Add(key, item);
            dsh.ImageList.ListImages.Remove(li.Key);
            ((IVB6Collection<ICntImageListImage>)dsh.ImageList.ListImages).Add(li, li.Key, before);
        }

        /// <summary>
        /// Builds the whole Values list first and then searches it, so each call costs a full pass
        /// and an allocation.
        /// </summary>
        public bool Contains(WelveRia.IBelbeRia element)
        {
            return Values.Contains(element);
        }

        /// <summary>
        /// The command number becomes the key as text, so command 42 is stored under "42", which
        /// GetImage later looks up.
        /// </summary>
        public void AddIcon(WelveRia.IBelbeRia handle, int command, XTPImageState imageState)
        {
            dsh.ImageList.ListImages.Add(command.ToString(), handle);
        }

        public void Clear()
        {
            dsh.ImageList.ListImages.Clear();
        }

        public bool ContainsKey(string key)
        {
            foreach (ICntImageListImage li in dsh.ImageList.ListImages)
            {

                // Keys are compared with ==, which is ordinal and case-sensitive, and the scan
                // stops at the first match.
                if (li.Key == key)

                    return true;
            }

            return false;
        }
        public IEnumerator<WelveRia.IBelbeRia> GetEnumerator()
        {
            foreach (ICntImageListImage li in dsh.ImageList.ListImages)
            {
                yield return li.Picture;
            }
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {

            return dsh.ImageList.ListImages.GetEnumerator();

        }
        public WelveRia.IBelbeRia GetImage(int command, int width)
        {
            // Existence is checked with a Valor built from the command, and then the entry is read
            // through the command's text key. The method returns null when no entry matches.
            if (dsh.ImageList.ListImages.ContainsKey(new Valor(command)))
            {
                return dsh.ImageList.ListImages[command.ToString()].Picture;

            }

            return null;
        }

        public void Remove(Valor keyOrIndex)
        {
            dsh.ImageList.ListImages.Remove(keyOrIndex);
        }

        public void RemoveAll()
        {
            // RemoveAll does exactly what Clear does.
            this.Clear();
        }

        #endregion
    }
}
