// Stand-in for the new DMS: an event type or event board (name and id) of the business objects.
namespace PeldeRel.Base.Interface.Dto.Bo
{
    using System;

    public class BoTopicTypeDto
    {
        public Guid Id { get; set; }

        public string Name { get; set; }
    }
}
