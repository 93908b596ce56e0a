<%@ Page Language="C#" %>
<!DOCTYPE html>
<html>
<head><title>Message</title></head>
<body>
    <p><%= Request.QueryString["DietProductId"] == "2" ? "DIET MwT" : "DIET" %> is not enabled for this login.</p>
</body>
</html>
