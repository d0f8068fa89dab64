/*
 * One page's annotations, sorted by concrete type into three lists. Each list is written under its
 * own named XML element, so the helper program can read sticky notes, stamps and highlights per
 * page number.
 */
using Torderel.DocumentViewer.Model.Annotations;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Torderel.DocumentViewer.Model.AnnotationService
{
    [Serializable]
    public class AnnotationItem
    {
        public int Page { get; set; }
        [XmlElement("HaftnotizenListe", typeof(List<Haftnotiz>))]
        public List<Haftnotiz> Haftnotizen { get; set; }
        [XmlElement("StempelListe", typeof(List<StempelAnnotation>))]
        public List<StempelAnnotation> Stempel { get; set; }
        [XmlElement("TextMarkerListe", typeof(List<Textmarker>))]
        public List<Textmarker> TextMarker { get; set; }
    }
}
