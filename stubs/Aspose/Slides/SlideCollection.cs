// Stand-in for Aspose.Slides' slide collection.
using System.Collections.Generic;

namespace Aspose.Slides
{
    public class SlideCollection
    {
        private readonly List<Slide> _slides = new List<Slide>();

        public int Count => _slides.Count;

        public Slide this[int index] => _slides[index];

        public void RemoveAt(int index) => _slides.RemoveAt(index);

        /// <summary>
        /// This adds the given instance itself, not a copy as Aspose.Slides does.
        /// </summary>
        public Slide AddClone(Slide slide)
        {
            _slides.Add(slide);
            return slide;
        }
    }
}
