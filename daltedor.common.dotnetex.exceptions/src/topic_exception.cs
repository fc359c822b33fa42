/*
 * An exception_t whose code is read as a stamps_topic; module, category and item each build a new
 * topic from code on every read.
 */
namespace daltedor.common.dotnetex.exceptions
{
    public class topic_exception : exception_t
    {
        public topic_exception(uint c) : base(c) { }

        public uint module { get {return new common.ontology.stamps_topic(code).parts.module;} }
        public uint category { get {return new common.ontology.stamps_topic(code).parts.category;} }
        public uint item { get {return new common.ontology.stamps_topic(code).parts.item;} }
    }
}
