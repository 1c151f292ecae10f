/*
 * Holds one parsed result entry: website and URL, position values, a left-side flag, the Sem
 * values, title, idea text, a word list and local file and snapshot locations. The constructor
 * marks positions unset with -1 and gives empty strings and an empty list, and every property
 * passes straight through without checks.
 */
using System;
using System.Collections.Generic;

namespace GarraVia.Entity
{
    public class RecordItem
    {

        private string website, url;
        /// <summary>
        /// type starts at 1 from its initializer; seopos, position and semPos are set to -1 by the
        /// constructor.
        /// </summary>
        private int seopos, position, semPos, type = 1;
        private bool isLeft;
        /// <summary>
        /// semNum and semType stay 0 and isLeft stays false until assigned.
        /// </summary>
        private int semNum, semType;
        /// <summary>
        /// idea, title, localFilePath and snapshotUrl start null, unlike website and url, which the
        /// constructor sets to empty strings.
        /// </summary>
        private string idea, title;
        private List<string> redWords;
        private string localFilePath, snapshotUrl;


        public int Type
        {
            get { return type; }
            set { type = value; }
        }
        public string Website
        {
            get { return website; }
            set { website = value; }
        }
        public string Url
        {
            get { return url; }
            set { url = value; }
        }
        public int Seopos
        {
            get { return seopos; }
            set { seopos = value; }
        }
        public int Position
        {
            get { return position; }
            set { position = value; }
        }
        public int SemPos
        {
            get { return semPos; }
            set { semPos = value; }
        }
        public bool IsLeft
        {
            get { return isLeft; }
            set { isLeft = value; }
        }
        public int SemNum
        {
            get { return semNum; }
            set { semNum = value; }
        }
        public int SemType
        {
            get { return semType; }
            set { semType = value; }
        }

        public string Idea
        {
            get { return idea; }
            set { idea = value; }
        }

        public string Title
        {
            get { return title; }
            set { title = value; }
        }

        public List<string> RedWords
        {
            get { return redWords; }
            set { redWords = value; }
        }

        public string LocalFilePath
        {
            get { return localFilePath; }
            set { localFilePath = value; }
        }

        public string SnapshotUrl
        {
            get { return snapshotUrl; }
            set { snapshotUrl = value; }
        }

        public RecordItem()
        {
            website = url = string.Empty;
            seopos = position = semPos = -1;
            // The list exists from construction, so callers can add words without a null check,
            // though the setter may still replace it with null.
            redWords = new List<string>();
        }
    }
}
