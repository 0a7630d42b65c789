/*
 * Turns surface finish data into small bitmaps and, on request, into image files.
 * RenderSurfaceImagePath calls RenderSurfaceBitmap, which passes a three-item array to
 * RenderTextureBitmap or a nine-item array to RenderRoughnessBitmap, depending on isTexture. A
 * wrong item count or an unhandled surface type yields null, and then an empty path. Each drawing
 * method paints on a 500 by 500 white scratch canvas and measures its texts with the same 16-pixel
 * font. It places the shape around those widths and copies the canvas into a result bitmap sized
 * to the content. SaveImage writes that result under the program location, using a fresh GUID as
 * the file name.
 */
using System;
using System.Linq;
using TelmeNix.Definitions;

#region "SurfaceTextureRenderer"

/// <summary>
/// All members are static; the constructor does nothing, so instances carry no state.
/// </summary>
internal sealed class SurfaceTextureRenderer
{
    //♦SurfaceTextureRenderer
    public SurfaceTextureRenderer()
    {
    }

    /// <summary>
    /// The empty string covers two cases: no bitmap could be drawn (wrong item count or unhandled
    /// type), or saving failed. Callers therefore test one result.
    /// </summary>
    internal static string RenderSurfaceImagePath(TelmeNix_Definitions.ESurfaceType surfaceType, bool isTexture, object[] values)
    {
        System.Drawing.Bitmap image = RenderSurfaceBitmap(surfaceType, isTexture, values);
        if (image != null)
            return SaveImage(image);
        return string.Empty;
    }

    /// <summary>
    /// isTexture decides the layout of values. True means three items: shape, upper text and lower
    /// text. False means the nine items that RenderRoughnessBitmap reads. Null comes back when the
    /// chosen method rejects the array.
    /// </summary>
    internal static System.Drawing.Bitmap RenderSurfaceBitmap(
        TelmeNix_Definitions.ESurfaceType surfaceType, bool isTexture, object[] values)
    {
        System.Drawing.Bitmap image = null;
        if (isTexture)
        {
            image = RenderTextureBitmap(surfaceType, values);
        }
        else
        {
            image = RenderRoughnessBitmap(surfaceType, values);
        }

        return image;
    }

    //♦プライベートメンバ

    /// <summary>
    /// 面の和の図面表示イメージを取得する。
    /// </summary>
    /// <param name="surfaceType">面仕上げ記号の種類</param>
    /// <param name="values">面の各種数値配列</param>
    /// <returns>ビットマップ</returns>
    private static System.Drawing.Bitmap RenderTextureBitmap(
         TelmeNix_Definitions.ESurfaceType surfaceType, object[] values)
    {
        // Any count other than three returns null instead of throwing. The casts below do throw
        // InvalidCastException if an item has a different type.
        if (values.Length != 3)
            return null;

        TelmeNix_Definitions.EJisSurfaceTexture texture =
            (TelmeNix_Definitions.EJisSurfaceTexture)values[0];

        string upperText = (string)values[1];

        string lowerText = (string)values[2];

        // Surface types other than these three fall out of the switch and return null.
        switch (surfaceType)
        {
            //切削必要
            case TelmeNix_Definitions.ESurfaceType.MachingRequired:
                return DrawRequiredTexture(texture, upperText, lowerText);
            //切削禁止
            case TelmeNix_Definitions.ESurfaceType.MachingProhibited:
                return DrawProhibitedTexture(texture, upperText, lowerText);
            //基本
            case TelmeNix_Definitions.ESurfaceType.Basic:
                return DrawBasicTexture(texture, upperText, lowerText);
        }
        return null;
    }

    /// <summary>
    /// 基本の面の和の図面表示イメージを取得する。
    /// </summary>
    /// <param name="texture">面の和の形状</param>
    /// <param name="upperText">面の和の上にくる数値</param>
    /// <param name="lowerText">面の和の下にくる数値</param>
    /// <returns>ビットマップ</returns>
    private static System.Drawing.Bitmap DrawBasicTexture(
         TelmeNix_Definitions.EJisSurfaceTexture texture,
         string upperText,
         string lowerText)
    {
        //面の描画ロジック
        System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 3);
        // Everything is drawn on a large scratch canvas so that shape and text are never clipped.
        // Only the computed region ends up visible in the smaller result bitmap.
        System.Drawing.Bitmap canvas = new System.Drawing.Bitmap(500, 500);
        System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(canvas);
        System.Drawing.Font font = new System.Drawing.Font(StringResolver.DecodeString(-1831806730), 16, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

        graphics.Clear(System.Drawing.Color.White);

        //テキストサイズの取得
        int lowerWidth = Convert.ToInt32(graphics.MeasureString(lowerText, font).Width);
        int upperWidth = Convert.ToInt32(graphics.MeasureString(upperText, font).Width);
        System.Drawing.Point[] points = null;
        //頂点座標の設定
        System.Collections.Generic.List<System.Drawing.Point> vertices = new System.Collections.Generic.List<System.Drawing.Point>();
        // The first V is 16 px wide, running from top y 41 down to y 57 and back up. Two, Three
        // and Four each add another V of the same width to the right. One, and any other value,
        // draws a single V; Four draws four.
        vertices.Add(new System.Drawing.Point(3, 41));
        vertices.Add(new System.Drawing.Point(11, 57));
        vertices.Add(new System.Drawing.Point(19, 41));

        if (texture == TelmeNix_Definitions.EJisSurfaceTexture.Two ||
            texture == TelmeNix_Definitions.EJisSurfaceTexture.Three ||
            texture == TelmeNix_Definitions.EJisSurfaceTexture.Four)
        {
            vertices.Add(new System.Drawing.Point(27, 57));
            vertices.Add(new System.Drawing.Point(35, 41));
        }

        if (texture == TelmeNix_Definitions.EJisSurfaceTexture.Three ||
            texture == TelmeNix_Definitions.EJisSurfaceTexture.Four)
        {
            vertices.Add(new System.Drawing.Point(43, 57));
            vertices.Add(new System.Drawing.Point(51, 41));
        }

        if (texture == TelmeNix_Definitions.EJisSurfaceTexture.Four)
        {
            vertices.Add(new System.Drawing.Point(59, 57));
            vertices.Add(new System.Drawing.Point(67, 41));
        }

        // Returning to the start point adds the closing line along the top at y 41.
        vertices.Add(new System.Drawing.Point(3, 41));
        points = vertices.ToArray();

        //文字位置の計算
        System.Drawing.Point lastPeak = vertices[vertices.Count - 2];
        int shapeWidth = lastPeak.X - vertices[0].X;
        // The zigzag is shifted right by half the surplus width so it sits centred under the wider
        // text. Example: One with texts 30 and 20 px wide gives contentWidth 30 and a shift of (30
        // - 16) / 2 = 7.
        int contentWidth = Math.Max(shapeWidth, Math.Max(lowerWidth, upperWidth));
        // The loop reads the unshifted vertices and writes the shifted copies into points. Each
        // point is shifted exactly once.
        for (int index = 0; index < points.Length; index++)
        {
            System.Drawing.Point point = vertices[index];
            point.X += (contentWidth - shapeWidth) / 2;
            points[index] = point;
        }

        graphics.DrawLines(pen, points);
        // Both texts are centred in contentWidth measured from x 0: the lower one at y 20 and the
        // upper one at y 3, both above the zigzag.
        graphics.DrawString(lowerText, font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)((contentWidth - lowerWidth) / 2), 20);
        graphics.DrawString(upperText, font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)((contentWidth - upperWidth) / 2), 3);
        // The result is 18 px wider than the content and 70 px high. The canvas is pasted 10 px
        // right and 10 px down, so in the example above the bitmap is 48 by 70.
        System.Drawing.Bitmap result = new System.Drawing.Bitmap(contentWidth + 18, 70);
        System.Drawing.Graphics resultGraphics = System.Drawing.Graphics.FromImage(result);
        resultGraphics.DrawImage(canvas, new System.Drawing.Point(10, 10));
        return result;
    }

    /// <summary>
    /// 切削禁止の面の和の図面表示イメージを取得する。
    /// </summary>
    /// <param name="texture">面の和の形状</param>
    /// <param name="upperText">面の和の上にくる数値</param>
    /// <param name="lowerText">面の和の下にくる数値</param>
    /// <returns>ビットマップ</returns>
    private static System.Drawing.Bitmap DrawProhibitedTexture(
         TelmeNix_Definitions.EJisSurfaceTexture texture,
         string upperText,
         string lowerText)
    {
        //面の描画ロジック
        System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 3);
        System.Drawing.Bitmap canvas = new System.Drawing.Bitmap(500, 500);
        System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(canvas);
        System.Drawing.Font font = new System.Drawing.Font(StringResolver.DecodeString(-1831806730), 16, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

        graphics.Clear(System.Drawing.Color.White);
        //テキストサイズの取得
        int lowerWidth = Convert.ToInt32(graphics.MeasureString(lowerText, font).Width);
        int upperWidth = Convert.ToInt32(graphics.MeasureString(upperText, font).Width);
        int minWidth = 50;
        // center is half of the largest value among the two text widths and the 50-px minimum. The
        // wave and both texts share this vertical axis; with empty texts it is 25.
        int center = Math.Max(minWidth, Math.Max(lowerWidth, upperWidth)) / 2;
        int baseY = 45;
        System.Drawing.Point[] points = null;
        //頂点座標の設定
        int amplitude = 5;
        // The sum rounds to 16, so the wave spans 32 px, from center - 16 to center + 16.
        int halfLength = System.Convert.ToInt32(15.53863 + 0.4628373);
        System.Drawing.Point waveStart = new System.Drawing.Point(center - halfLength, baseY);
        System.Drawing.Point wave2 = new System.Drawing.Point(center - halfLength / 2, baseY - amplitude);
        System.Drawing.Point waveMiddle = new System.Drawing.Point(center, baseY);
        System.Drawing.Point wave6 = new System.Drawing.Point(center + halfLength / 2, baseY + amplitude);
        System.Drawing.Point waveEnd = new System.Drawing.Point(center + halfLength, baseY);
        // The nine points sample one sine period every 4 px. The wave rises to y 40 at the first
        // quarter, returns to 45 at the centre and drops to 50 at three quarters. The in-between
        // points land at 41 and 48, because the int cast truncates 45 ∓ 5·sin(45°).
        System.Drawing.Point wave1 = new System.Drawing.Point(
                    center - (halfLength * 3 / 4),
                   (int)(baseY - amplitude * Math.Sin(Math.PI * 2 / 8)));
        System.Drawing.Point wave3 = new System.Drawing.Point(
                    center - (halfLength / 4),
                   (int)(baseY - amplitude * Math.Sin(Math.PI * 3 * 2 / 8)));
        System.Drawing.Point wave5 = new System.Drawing.Point(
                    center + (halfLength / 4),
                   (int)(baseY - amplitude * Math.Sin(Math.PI * 5 * 2 / 8)));
        System.Drawing.Point wave7 = new System.Drawing.Point(
                    center + (halfLength * 3 / 4),
                   (int)(baseY - amplitude * Math.Sin(Math.PI * 7 * 2 / 8)));
        points = new System.Drawing.Point[]{waveStart,wave1,wave2,wave3,waveMiddle,wave5,wave6,wave7,waveEnd};
        float tension = 0.5f;
        if (points != null)
        {
            // DrawCurve with tension 0.5 draws a cardinal spline through all nine points, which
            // smooths the sampled wave.
            graphics.DrawCurve(pen, points, tension);
        }

        // Both texts are centred on the same axis as the wave: lower at y 20, upper at y 3.
        graphics.DrawString(lowerText, font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)(center - (lowerWidth / 2)), 20);
        graphics.DrawString(upperText, font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)(center - (upperWidth / 2)), 3);
        // The width is the larger of 60 and the text widths, plus 10, and the height is 65. With
        // empty texts the bitmap is 70 by 65, and after the 10-px paste the wave runs from x 19 to
        // 51.
        int resultWidth = Math.Max(60, Math.Max(upperWidth, lowerWidth)) + 10;
        System.Drawing.Bitmap result = new System.Drawing.Bitmap(resultWidth, 65);
        System.Drawing.Graphics resultGraphics = System.Drawing.Graphics.FromImage(result);
        resultGraphics.DrawImage(canvas, new System.Drawing.Point(10, 10));
        return result;
    }

    /// <summary>
    /// 切削必要の面の和の図面表示イメージを取得する。
    /// </summary>
    /// <param name="texture">面の和の形状</param>
    /// <param name="upperText">面の和の上にくる数値</param>
    /// <param name="lowerText">面の和の下にくる数値</param>
    /// <returns>ビットマップ</returns>
    private static System.Drawing.Bitmap DrawRequiredTexture(
        TelmeNix_Definitions.EJisSurfaceTexture texture,
        string upperText,
        string lowerText)
    {
        //面の描画ロジック
        System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 3);
        System.Drawing.Bitmap canvas = new System.Drawing.Bitmap(500, 500);
        System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(canvas);
        System.Drawing.Font font = new System.Drawing.Font(StringResolver.DecodeString(-1831806730), 16, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

        graphics.Clear(System.Drawing.Color.White);

        int lowerWidth = Convert.ToInt32(graphics.MeasureString(lowerText, font).Width);
        int upperWidth = Convert.ToInt32(graphics.MeasureString(upperText, font).Width);

        System.Drawing.Point[] points = null;

        //頂点座標の設定
        System.Collections.Generic.List<System.Drawing.Point> vertices = new System.Collections.Generic.List<System.Drawing.Point>();
        // startPoint is added again at the end to close the zigzag, as in the basic symbol.
        System.Drawing.Point startPoint = new System.Drawing.Point(3, 41);
        vertices.Add(startPoint);
        vertices.Add(new System.Drawing.Point(11, 57));
        vertices.Add(new System.Drawing.Point(19, 41));

        if (texture == TelmeNix_Definitions.EJisSurfaceTexture.Two ||
            texture == TelmeNix_Definitions.EJisSurfaceTexture.Three ||
            texture == TelmeNix_Definitions.EJisSurfaceTexture.Four)
        {
            vertices.Add(new System.Drawing.Point(27, 57));
            vertices.Add(new System.Drawing.Point(35, 41));
        }

        if (texture == TelmeNix_Definitions.EJisSurfaceTexture.Three ||
            texture == TelmeNix_Definitions.EJisSurfaceTexture.Four)
        {
            vertices.Add(new System.Drawing.Point(43, 57));
            vertices.Add(new System.Drawing.Point(51, 41));
        }

        if (texture == TelmeNix_Definitions.EJisSurfaceTexture.Four)
        {
            vertices.Add(new System.Drawing.Point(59, 57));
            vertices.Add(new System.Drawing.Point(67, 41));
        }

        vertices.Add(startPoint);
        points = vertices.ToArray();

        //文字位置の計算
        System.Drawing.Point lastPeak = points[points.Length - 3];
        // The tangent term is a small positive fraction that the int cast drops. So leaderEnd lies
        // 20 px right of that vertex, at y 19.
        System.Drawing.Point leaderEnd = new System.Drawing.Point(lastPeak.X + (int)(20 + Math.Tan(3.251592653589793)), 19);

        int offset = 0;
        // The lower text is placed left of the last bottom vertex with a 3-px gap. If it would
        // start left of x 0, every point is shifted right by the overflow. Example: One with a
        // 30-px lower text gives 11 - 30 - 3 = -22, so offset is 22, lastPeak.X becomes 33 and
        // leaderEnd.X becomes 53.
        if ((lastPeak.X - lowerWidth - 3) < 0)
        {
            offset = Math.Abs(lastPeak.X - lowerWidth - 3);
        }
        for (int index = 0; index < points.Length; index++)
        {
            System.Drawing.Point point = points[index];
            point.X += offset;
            points[index] = point;
        }
        // lastPeak and leaderEnd are Point values copied out of the array, so the loop did not
        // move them and they are shifted here.
        lastPeak.X += offset;
        leaderEnd.X += offset;

        graphics.DrawLines(pen, points);
        graphics.DrawLine(pen, lastPeak, leaderEnd);
        // A 20-px horizontal tail continues from the leader end at y 19.
        graphics.DrawLine(pen, leaderEnd, new System.Drawing.Point(leaderEnd.X + 20, leaderEnd.Y));

        // The bar is drawn only when the lower text has non-blank content and the upper text is
        // not empty. It sits halfway between the last top point's y 41 and the leader's y 19, that
        // is at y 30, and reaches 10 px past leaderEnd.
        if (lowerText.Trim().Length > 0 && upperText.Length > 0)
        {
            System.Drawing.Point barStart = new System.Drawing.Point(lastPeak.X, ((points[points.Length - 2].Y - leaderEnd.Y) / 2) + leaderEnd.Y);
            System.Drawing.Point barEnd = new System.Drawing.Point(leaderEnd.X + 10, barStart.Y);
            graphics.DrawLine(pen, barStart, barEnd);
        }

        // The string resolved by StringResolver is written 3 px right of the leader end, near the
        // top at y 1.
        graphics.DrawString(StringResolver.DecodeString(-1831800004), font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)(leaderEnd.X + 3), 1);
        // The lower text ends 3 px left of the last bottom vertex. The upper text starts 13 px
        // right of the leader end, and both sit at y 20.
        graphics.DrawString(lowerText, font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)(lastPeak.X - lowerWidth - 3), 20);
        graphics.DrawString(upperText, font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)(leaderEnd.X + 13), 20);

        // The width follows the upper text: leaderEnd.X + 35 + upperWidth. With the example above
        // and a 20-px upper text, that is 53 + 35 + 20 = 108.
        System.Drawing.Bitmap result = new System.Drawing.Bitmap(leaderEnd.X + 35 + upperWidth, 70);
        System.Drawing.Graphics resultGraphics = System.Drawing.Graphics.FromImage(result);
        resultGraphics.DrawImage(canvas, new System.Drawing.Point(10, 10));
        return result;
    }

    /// <summary>
    /// 面仕上げ記号の図面表示イメージを取得する。
    /// </summary>
    /// <param name="surfaceType">面仕上げ記号の種類</param>
    /// <param name="values">図示数値配列</param>
    /// <returns>ビットマップ</returns>
    private static System.Drawing.Bitmap RenderRoughnessBitmap(
        TelmeNix_Definitions.ESurfaceType surfaceType, object[] values)
    {
        // Exactly nine items are needed: a bool for all-around, seven strings and a lay direction.
        // Any other count returns null.
        if (values.Length != 9)
            return null;

        bool allAround = (bool)values[0];

        string leftValue1 = (string)values[1];

        string leftValue2 = (string)values[2];

        string bottomLeftValue = (string)values[3];

        string topRightValue = (string)values[4];

        string middleRightValue = (string)values[5];

        string middleRightExtra = (string)values[6];

        string bottomRightExtra = (string)values[7];

        TelmeNix_Definitions.ELayDirection layDirection =
            (TelmeNix_Definitions.ELayDirection)values[8];

        //面の描画ロジック
        System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black, 3);
        System.Drawing.Bitmap canvas = new System.Drawing.Bitmap(500, 500);
        System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(canvas);
        System.Drawing.Font font = new System.Drawing.Font(StringResolver.DecodeString(-1831806730), 16, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);

        graphics.Clear(System.Drawing.Color.White);

        // With only one left value, it goes to the middle row and the top row stays empty. With
        // both, the first goes on top and the second in the middle.
        string topLeftText = leftValue2.Equals(string.Empty) ? string.Empty : leftValue1;
        string middleLeftText = leftValue2.Equals(string.Empty) ? leftValue1 : leftValue2;
        string bottomLeftText = bottomLeftValue;
        string topRightText = topRightValue;
        string middleRightText = middleRightValue;

        // The extra text is appended after a resolved separator. The separator is added only when
        // both parts are non-empty, so a single part appears without it.
        if (!middleRightExtra.Equals(string.Empty))
        {
            if (!middleRightText.Equals(string.Empty))
            {
                middleRightText += StringResolver.DecodeString(-1831813608);
            }
            middleRightText += middleRightExtra;
        }

        // The bottom-right row starts from the lay direction's display string and follows the same
        // separator rule for its extra text.
        string bottomRightText = TelmeNix_Definitions.GetLayDirectionString(layDirection);

        if (!bottomRightExtra.Equals(string.Empty))
        {
            if (!bottomRightText.Equals(string.Empty))
            {
                bottomRightText += StringResolver.DecodeString(-1831813608);
            }
            bottomRightText += bottomRightExtra;
        }

        //テキストサイズの取得
        int[] widths = new int[6];
        widths[0] = Convert.ToInt32(graphics.MeasureString(topLeftText, font).Width);
        widths[1] = Convert.ToInt32(graphics.MeasureString(middleLeftText, font).Width);
        widths[2] = Convert.ToInt32(graphics.MeasureString(bottomLeftText, font).Width);
        widths[3] = Convert.ToInt32(graphics.MeasureString(topRightText, font).Width);
        widths[4] = Convert.ToInt32(graphics.MeasureString(middleRightText, font).Width);
        widths[5] = Convert.ToInt32(graphics.MeasureString(bottomRightText, font).Width);

        //頂点座標の設定
        System.Drawing.Point vertex = new System.Drawing.Point(10, 60);
        // With vertex (10,60), topRight becomes (30,22), because the truncated tangent fraction
        // adds nothing to the 20.
        System.Drawing.Point topRight = new System.Drawing.Point(vertex.X + (int)(20 + Math.Tan(3.251592653589793)), 22);
        System.Drawing.Point[] baseLine = new System.Drawing.Point[]{
		    new System.Drawing.Point((vertex.X + topRight.X) / 2, 44), 
		    new System.Drawing.Point(vertex.X, 44)};
        // baseLine[0] is the midpoint x 20 at y 44. baseLine[1] is mirrored about the vertex to x
        // 0, which gives a 20-px base for the short left stroke.
        baseLine[1] = new System.Drawing.Point(vertex.X - (baseLine[0].X - vertex.X), baseLine[0].Y);
        int baseLength = baseLine[0].X - baseLine[1].X;
        int shift = 0;
        // shift makes room for the left texts. If the bottom-left text is wider than both
        // upper-left widths minus the base length, the symbol moves by that width plus 6.
        // Otherwise it moves so the wider upper-left text plus 6 fits. Example: widths 0, 30, 0
        // give shift 36 - 20 = 16, so vertex moves to (26,60).
        if ((widths[2] > widths[0] - baseLength) && (widths[2] > widths[1] - baseLength))
        {
            shift = widths[2] + 6;
        }
        else
        {
            int leftWidth = (Math.Max(widths[0], widths[1])) + 6;
            shift = leftWidth - baseLength;
        }

        // A zero or negative shift is ignored, so the symbol never moves left of its default
        // place.
        if (shift > 0)
        {
            vertex.X += shift;
            topRight.X += shift;
            baseLine[0] = new System.Drawing.Point(baseLine[0].X + shift, baseLine[0].Y);
            baseLine[1] = new System.Drawing.Point(baseLine[1].X + shift, baseLine[1].Y);
        }

        // The check-mark polyline runs from the left base end down to the vertex and then up to
        // topRight.
        System.Drawing.Point[] lines = new System.Drawing.Point[3];
        lines[0] = baseLine[1];
        lines[1] = vertex;
        lines[2] = topRight;

        // radius is the inradius of the isosceles triangle whose legs equal the left stroke and
        // whose base is the base line: (b/2)·sqrt((s - b)/s), with s the half perimeter.
        // Unshifted, the leg is sqrt(356) ≈ 18.87, s ≈ 28.87, and the radius truncates to 5. It
        // stays 0 when no circle is drawn.
        int radius = 0;
        if (allAround || surfaceType == TelmeNix_Definitions.ESurfaceType.MachingProhibited)
        {
            double sideLength = Math.Sqrt(
                (vertex.X - baseLine[1].X) * (vertex.X - baseLine[1].X) + (vertex.Y - baseLine[1].Y) * (vertex.Y - baseLine[1].Y));
            double baseWidth = (double)(baseLine[0].X - baseLine[1].X);
            double halfPerimeter = sideLength + (baseWidth / 2.0);
            radius = (int)(Math.Sqrt((halfPerimeter - baseWidth) / halfPerimeter) * baseWidth / 2.0);
        }
        graphics.DrawLines(pen, lines);

        // Required closes the triangle with the base bar. Prohibited hangs a circle from the base
        // line, centred on its midpoint. Basic adds neither.
        if (surfaceType == TelmeNix_Definitions.ESurfaceType.MachingRequired)
        {
            graphics.DrawLine(pen, baseLine[1], baseLine[0]);
        }
        else if (surfaceType == TelmeNix_Definitions.ESurfaceType.MachingProhibited)
        {
            // This decrement also affects the all-around circle below, which then uses radius 4
            // instead of 5.
            radius -= 1;
            graphics.DrawEllipse(
                pen,
                (baseLine[0].X + baseLine[1].X) / 2 - radius,
                baseLine[1].Y,
                radius * 2,
                radius * 2);
        }

        // The all-around circle is centred on the top end of the long stroke.
        if (allAround)
        {
            graphics.DrawEllipse(pen, topRight.X - radius, topRight.Y - radius, radius * 2, radius * 2);
        }

        // The left texts are right-aligned 3 px before baseLine[0] on rows y 3 and y 25, or before
        // baseLine[1] on row y 44. The right texts start 3 px after topRight, and the bottom-right
        // text starts after baseLine[0].
        graphics.DrawString(topLeftText, font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)(baseLine[0].X - 3 - widths[0]), 3);
        graphics.DrawString(middleLeftText, font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)(baseLine[0].X - 3 - widths[1]), 25);
        graphics.DrawString(bottomLeftText, font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)(baseLine[1].X - 3 - widths[2]), 44);
        graphics.DrawString(topRightText, font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)(topRight.X + 3), 3);
        graphics.DrawString(middleRightText, font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)(topRight.X + 3), 25);
        graphics.DrawString(bottomRightText, font, new System.Drawing.SolidBrush(System.Drawing.Color.Black), (float)(baseLine[0].X + 3), 44);

        float[] rightEdges = new float[3];
        // All three right edges are measured from topRight.X, including the bottom row that starts
        // at baseLine[0]. The largest edge decides both the extension line and the bitmap width.
        rightEdges[0] = graphics.MeasureString(topRightText, font).Width + topRight.X;
        rightEdges[1] = graphics.MeasureString(middleRightText, font).Width + topRight.X;
        rightEdges[2] = graphics.MeasureString(bottomRightText, font).Width + topRight.X;
        float[] textEnds = rightEdges;

        float maxRight = textEnds.Max();
        // The extension line at y 22 under the top-right text is drawn only when some right text
        // has a positive measured width.
        if (maxRight > topRight.X)
        {
            System.Drawing.Point rightLineEnd = new System.Drawing.Point(System.Convert.ToInt32(maxRight), topRight.Y);
            graphics.DrawLine(pen, topRight, rightLineEnd);
        }
        // Without right text, the width leaves room for a possible all-around circle: topRight.X +
        // radius + 10. Otherwise it is maxRight + 3. The height is vertex.Y + 5 = 65, and unlike
        // the other symbols the canvas is pasted at 0,0.
        System.Drawing.Bitmap result = new System.Drawing.Bitmap(
            System.Convert.ToInt32((topRight.X >= maxRight) ? (topRight.X + radius + 10) : (maxRight + 3f)),
            System.Convert.ToInt32(vertex.Y + 5));
        System.Drawing.Graphics resultGraphics = System.Drawing.Graphics.FromImage(result);
        resultGraphics.DrawImage(canvas, new System.Drawing.Point(0, 0));

        return result;
    }

    /// <summary>
    /// 作成したビットマップをファイルに保存する。
    /// </summary>
    /// <param name="image">ビットマップ</param>
    /// <returns>保存先のパス。失敗した場合は空文字</returns>
    private static string SaveImage(System.Drawing.Bitmap image)
    {
        // Each call gets a new GUID between the resolved prefix and suffix, so repeated renders
        // never overwrite one another's files.
        Guid id = Guid.NewGuid();
        string path = TelmeNix.IGManager.ProgramLocation + StringResolver.DecodeString(-1831806742)
            + id.ToString()
            + StringResolver.DecodeString(-1831806817);

        // Any exception from Save is caught and reported as an empty path, the same value
        // RenderSurfaceImagePath returns when there is no bitmap.
        try
        {
            image.Save(path);
            return path;
        }
        catch
        {
            return string.Empty;
        }
    }
}

#endregion
