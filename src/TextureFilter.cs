/*
 * Blurs the alpha channel of a texture with a separable Gaussian and returns a new white texture
 * carrying that alpha. Pixels are read once into float arrays, filtered in two passes, and written
 * back in one SetPixels call.
 */
using UnityEngine;
using System.Linq;

public class TextureFilter : MonoBehaviour {
	private static TextureFilter myInstance;
	public static TextureFilter Instance {
		get {
			if(myInstance == null) {
				myInstance = FindObjectOfType(typeof(TextureFilter)) as TextureFilter;
			}
			return myInstance;
		}
	}

	public Texture2D Change_Gaussian(Texture2D Tex, float sig) {
		// 各ピクセルのアクセスにGetPixel/SetPixelを使うと遅すぎるので頑張ってます

		int width = Tex.width;
		int height = Tex.height;
		//画像サイズに関係なく、3σになるようタップ数を決める（その値が偶数なら1ピクセル開ける）
		int taps = (int)(Mathf.Ceil(3 * sig) * 2 + 1);
		int center = (taps - 1) / 2;

		float[] weight = new float[taps];
		sig = 2 * sig * sig;
		// After sig becomes 2σ², k is the square root of 2πσ², the divisor of the normal density.
		float k = Mathf.Sqrt(sig * Mathf.PI);
		for (int i = 0; i < taps; ++i){
			int j = (i - center) * (i - center);
			weight [i] = Mathf.Exp(-j / sig) / (k);
		}

		// Tex must be readable, and pixels are indexed as x + y*width.
		float[] alpha = Tex.GetPixels().Select(x => x.a).ToArray();
		float[] img0 = new float[alpha.Length];
		Color[] img1 = new Color[alpha.Length];//v6
		
		//水平方向 alpha->buf
		for(int i = 0; i < width; i++) {
			for(int j = 0; j < height; j++) {
				float sum = 0;
				for(int k2 = 0; k2 < taps; ++k2) {
					int index = (j + k2 - center);
					if(index < 0 || index >= height) continue;
					sum += weight[k2] * alpha[i + (index * width)];
				}
				img0 [i + (j * width)] = sum;
			}
		}
		//垂直方向 buf->alpha
		for(int i = 0; i < width; i++) {
			for(int j = 0; j < height; j++) {
				float sum = 0;
				for(int k2 = 0; k2 < taps; ++k2) {
					int index = (i + k2 - center);
					if(index < 0 || index >= width) continue;
					sum += weight [k2] * img0 [index + (j * width)];
				}
				img1 [i + (j * width)] = new Color(1, 1, 1, sum);//v6
			}
		}
		
		//SetPixelsをするだけで数十ミリ秒かかる
		var newTex = new Texture2D (width, height);
		newTex.SetPixels (img1);//v6
		newTex.Apply ();

		return newTex;
	}
}
