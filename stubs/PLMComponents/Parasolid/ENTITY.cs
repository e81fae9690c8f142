// Stand-in for the geometry kernel wrapper's ENTITY class (PLMComponents.Parasolid.PK_.Unsafe):
// class, existence, copy and deletion of any entity, and the attributes it carries.
using System.Linq;

namespace PLMComponents.Parasolid.PK_.Unsafe
{
    public static unsafe class ENTITY
    {
        public static ERROR.code_t @is(ENTITY_t entity, LOGICAL_t* is_entity)
        {
            *is_entity = (LOGICAL_t)(Kernel.Get(entity.Value) != null);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t @is(ENTITY_t entity, out LOGICAL_t is_entity)
        {
            is_entity = (LOGICAL_t)(Kernel.Get(entity.Value) != null);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_class(ENTITY_t entity, out CLASS_t @class)
        {
            CLASS_t c = CLASS_t.CLASS_null;
            var code = ask_class(entity, &c);
            @class = c;
            return code;
        }

        public static ERROR.code_t ask_class(ENTITY_t entity, CLASS_t* @class)
        {
            var e = Kernel.Get(entity.Value);
            if (e == null) return Kernel.BadTag("ENTITY.ask_class");
            *@class = e.Class;
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t is_geom(ENTITY_t entity, LOGICAL_t* is_geom)
        {
            var e = Kernel.Get(entity.Value);
            if (e == null) return Kernel.BadTag("ENTITY.is_geom");
            var f = Kernel.Family(e.Class);
            *is_geom = (LOGICAL_t)(f == CLASS_t.CURVE || f == CLASS_t.SURF || e.Class == CLASS_t.POINT || e.Class == CLASS_t.TRANSF);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t is_geom(ENTITY_t entity, out LOGICAL_t is_geom)
        {
            LOGICAL_t l = LOGICAL_t.@false;
            var code = ENTITY.is_geom(entity, &l);
            is_geom = l;
            return code;
        }

        /// <summary>A number that stays with the entity: its tag.</summary>
        public static ERROR.code_t ask_identifier(ENTITY_t entity, int* identifier)
        {
            // The identifier is the entity's tag in this stub, unlike the kernel, whose
            // identifiers are numbers separate from tags that persist when a part is saved and
            // read back.
            if (Kernel.Get(entity.Value) == null) return Kernel.BadTag("ENTITY.ask_identifier");
            *identifier = entity.Value;
            return ERROR.code_t.no_errors;
        }

        /// <summary>Copies a part or a geometry with all it owns and uses; the copy gets fresh tags.</summary>
        public static ERROR.code_t copy(ENTITY_t entity, ENTITY_t* copy)
        {
            var e = Kernel.Get(entity.Value);
            if (e == null) return Kernel.BadTag("ENTITY.copy");
            // No class is checked here, so a face or edge is also copied with its closure, whereas
            // the kernel copies only parts and geometry.
            var ents = Kernel.Closure(new[] { e.Tag }).Select(x => x.Clone()).ToList();
            var map = Kernel.Adopt(Kernel.Read(Kernel.Write(ents)));
            *copy = map[e.Tag];
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t delete(int n_entities, ENTITY_t* entities)
        {
            for (int i = 0; i < n_entities; i++)
                if (Kernel.Get(entities[i].Value) == null) return Kernel.BadTag("ENTITY.delete");
            for (int i = 0; i < n_entities; i++) Kernel.Delete(entities[i].Value);
            return ERROR.code_t.no_errors;
        }

        /// <summary>The entity's attributes of one definition (all of them for a null definition).</summary>
        public static ERROR.code_t ask_attribs(ENTITY_t entity, ATTDEF_t attdef, int* n_attribs, ATTRIB_t** attribs)
        {
            if (Kernel.Get(entity.Value) == null) { *n_attribs = 0; return Kernel.BadTag("ENTITY.ask_attribs"); }
            Kernel.Tags(ATTRIB.Of(entity.Value, attdef.Value).Select(a => a.Tag), n_attribs, attribs);
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_first_attrib(ENTITY_t entity, ATTDEF_t attdef, ATTRIB_t* attrib)
        {
            if (Kernel.Get(entity.Value) == null) { *attrib = 0; return Kernel.BadTag("ENTITY.ask_first_attrib"); }
            *attrib = ATTRIB.Of(entity.Value, attdef.Value).Select(a => a.Tag).FirstOrDefault();
            return ERROR.code_t.no_errors;
        }

        public static ERROR.code_t ask_first_attrib(ENTITY_t entity, ATTDEF_t attdef, out ATTRIB_t attrib)
        {
            ATTRIB_t a = 0;
            var code = ask_first_attrib(entity, attdef, &a);
            attrib = a;
            return code;
        }

        public static ERROR.code_t delete_attribs(ENTITY_t entity, ATTDEF_t attdef, int* n_deleted)
        {
            if (Kernel.Get(entity.Value) == null) return Kernel.BadTag("ENTITY.delete_attribs");
            var list = ATTRIB.Of(entity.Value, attdef.Value).ToList();
            foreach (var a in list) Kernel.Delete(a.Tag);
            if (n_deleted != null) *n_deleted = list.Count;
            if (list.Count > 0) Kernel.Changed(entity.Value);
            return ERROR.code_t.no_errors;
        }
    }
}
