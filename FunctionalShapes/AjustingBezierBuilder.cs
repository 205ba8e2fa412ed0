/*
 * Approximates a curve over the parameter range a..b with Bezier path segments, halving every
 * sub-range whose BezierBuilder is not stable. AddTo then appends the segments to a PathFigure in
 * parameter order. The constructor does all the subdivision work.
 */
using System.Collections.Generic;
using System.Windows.Media;
using Mathematics.BaseClasses;
using System.Linq;
using Mathematics;

namespace FunctionalShapes
{
    internal sealed class AjustingBezierBuilder
    {
        private List<PathSegment> mSegments;

        public AjustingBezierBuilder(CurveBase c, double a, double b)
        {
            BezierBuilder bld = new BezierBuilder(c, a, b);
            if (!bld.IsStable)
            {
                // Sub-ranges sit in a linked list in parameter order. An unstable node is replaced
                // in place by its two halves, and the walk resumes at the left half. For example,
                // [0,1] becomes [0,0.5],[0.5,1], and if only [0,0.5] is unstable this becomes
                // [0,0.25],[0.25,0.5],[0.5,1].
                LinkedList<BezierBuilder> l = new LinkedList<BezierBuilder>();
                LinkedListNode<BezierBuilder> ln1 = l.AddFirst(new BezierBuilder(c, a, (a + b) / 2));
                l.AddAfter(ln1, new BezierBuilder(c, (a + b) / 2, b));
                while (ln1 != null)
                {
                    if (ln1.Value.IsStable)
                        ln1 = ln1.Next;
                    else
                    {
                        // The right half is inserted first, so the left half, added directly after
                        // ln1, lands before it.
                        l.AddAfter(ln1, new BezierBuilder(c, (ln1.Value.A + ln1.Value.B) / 2, ln1.Value.B));
                        LinkedListNode<BezierBuilder> ln2 = l.AddAfter(ln1, new BezierBuilder(c, ln1.Value.A, (ln1.Value.A + ln1.Value.B) / 2));
                        l.Remove(ln1);
                        ln1 = ln2;
                    }
                }
                this.mSegments = l.Select(bld1 => bld1.Segment).ToList();
            }
            else
            {
                this.mSegments = new List<PathSegment>();
                this.mSegments.Add(bld.Segment);
            }
        }

        public void AddTo(PathFigure pf)
        {
            foreach (var seg in this.mSegments)
            {
                pf.Segments.Add(seg);
            }
        }
    }
}
