namespace belmerel.Services
{
	/// <summary>
	/// Folders under wwwroot/uploads that uploaded files are kept in.
	/// </summary>
	public enum UploadFolder
	{
		Banner
	}

	/// <summary>
	/// Stores uploaded images under wwwroot and hands back their web paths.
	/// </summary>
	public class FileUploadService(IWebHostEnvironment env)
	{
		private static readonly string[] _imageExtensions = [".jpg", ".jpeg", ".png", ".gif"];

		/// <summary>
		/// Saves an image and returns its web path; a null file gives null.
		/// </summary>
		public async Task<string> UploadImageAsync(IFormFile file, UploadFolder folder)
		{
			if (file == null)
			{
				return null;
			}

			var extension = Path.GetExtension(file.FileName).ToLowerInvariant();
			if (!_imageExtensions.Contains(extension))
			{
				throw new ArgumentException("이미지 파일은 jpg, jpeg, png, gif 형식이어야 합니다.");
			}

			var webPath = $"/uploads/{folder.ToString().ToLowerInvariant()}/{Guid.NewGuid():N}{extension}";
			var filePath = PhysicalPath(webPath);
			Directory.CreateDirectory(Path.GetDirectoryName(filePath));
			using (var stream = new FileStream(filePath, FileMode.Create))
			{
				await file.CopyToAsync(stream);
			}
			return webPath;
		}

		/// <summary>
		/// Deletes a stored file; a null path does nothing.
		/// </summary>
		public void RemoveFile(string webPath)
		{
			if (string.IsNullOrEmpty(webPath))
			{
				return;
			}

			var filePath = PhysicalPath(webPath);
			if (File.Exists(filePath))
			{
				File.Delete(filePath);
			}
		}

		private string PhysicalPath(string webPath)
		{
			return Path.Combine(env.WebRootPath ?? Path.Combine(env.ContentRootPath, "wwwroot"), webPath.TrimStart('/'));
		}
	}
}
