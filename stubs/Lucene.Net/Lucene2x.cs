// Stand-in for the Lucene.Net 2.x members QuataDex's module search is written against (Hits,
// IndexSearcher.Close and Search(Query), Lucene.Net.QueryParsers.QueryParser). Lucene.Net 2.x is
// not served; each member hands its work on to Lucene.Net 4.8.
extern alias lucene48;

using Lucene.Net.Analysis;
using Lucene.Net.Documents;
using Lucene.Net.Index;
using Lucene.Net.Search;
using Lucene.Net.Util;
using Classic = Lucene.Net.QueryParsers.Classic;

namespace Lucene.Net.Search
{
    public class IndexSearcher : lucene48::Lucene.Net.Search.IndexSearcher
    {
        public IndexSearcher(IndexReader reader) : base(reader)
        {
        }

        /// <summary>Every document the query matches, best first.</summary>
        public Hits Search(Query query)
        {
            // Collects every match at once, up to MaxDoc, unlike Lucene.Net 2.x, whose Hits
            // fetched documents in batches as they were read.
            return new Hits(this, Search(query, System.Math.Max(1, IndexReader.MaxDoc)));
        }

        public void Close()
        {
            // Disposes the reader passed to the constructor, unlike Lucene.Net 2.x, whose
            // IndexSearcher built from an IndexReader left that reader open on Close.
            IndexReader.Dispose();
        }
    }

    public class Hits
    {
        private readonly IndexSearcher m_Searcher;
        private readonly TopDocs m_TopDocs;

        internal Hits(IndexSearcher searcher, TopDocs topDocs)
        {
            m_Searcher = searcher;
            m_TopDocs = topDocs;
        }

        public int Length()
        {
            return m_TopDocs.ScoreDocs.Length;
        }

        public Document Doc(int n)
        {
            return m_Searcher.Doc(m_TopDocs.ScoreDocs[n].Doc);
        }
    }
}

namespace Lucene.Net.QueryParsers
{
    /// <summary>
    /// The 2.x query parser: 4.8's classic parser does the parsing and calls back into the virtual
    /// GetFieldQuery, GetPrefixQuery and GetWildcardQuery a subclass may override.
    /// </summary>
    public class QueryParser
    {
        public static readonly Classic.Operator AND_OPERATOR = Classic.Operator.AND;

        private readonly Parser m_Parser;

        public QueryParser(string field, Analyzer analyzer)
        {
            m_Parser = new Parser(this, field, analyzer);
        }

        public void SetDefaultOperator(Classic.Operator op)
        {
            m_Parser.DefaultOperator = op;
        }

        public Query Parse(string query)
        {
            return m_Parser.Parse(query);
        }

        public virtual Query GetFieldQuery(string field, string queryText)
        {
            return m_Parser.BaseGetFieldQuery(field, queryText);
        }

        public virtual Query GetPrefixQuery(string field, string termStr)
        {
            return m_Parser.BaseGetPrefixQuery(field, termStr);
        }

        public virtual Query GetWildcardQuery(string field, string termStr)
        {
            return m_Parser.BaseGetWildcardQuery(field, termStr);
        }

        private class Parser : Classic.QueryParser
        {
            private readonly QueryParser m_Outer;
            private bool m_Quoted;

            public Parser(QueryParser outer, string field, Analyzer analyzer)
                : base(LuceneVersion.LUCENE_48, field, analyzer)
            {
                m_Outer = outer;
            }

            protected override Query GetFieldQuery(string field, string queryText, bool quoted)
            {
                m_Quoted = quoted;
                return m_Outer.GetFieldQuery(field, queryText);
            }

            protected override Query GetPrefixQuery(string field, string termStr)
            {
                return m_Outer.GetPrefixQuery(field, termStr);
            }

            protected override Query GetWildcardQuery(string field, string termStr)
            {
                return m_Outer.GetWildcardQuery(field, termStr);
            }

            public Query BaseGetFieldQuery(string field, string queryText)
            {
                return base.GetFieldQuery(field, queryText, m_Quoted);
            }

            public Query BaseGetPrefixQuery(string field, string termStr)
            {
                return base.GetPrefixQuery(field, termStr);
            }

            public Query BaseGetWildcardQuery(string field, string termStr)
            {
                return base.GetWildcardQuery(field, termStr);
            }
        }
    }
}
